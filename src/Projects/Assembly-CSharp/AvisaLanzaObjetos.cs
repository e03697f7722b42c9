/*
 * The first time an object on layer 8 enters this trigger, starts the StartLanzar coroutine of the
 * LanzaObjetos on the sibling LanzaBarriles. Layer-9 objects entering are deactivated.
 */
using System;

[System.Serializable]
public class AvisaLanzaObjetos : UnityEngine.MonoBehaviour
{
	private LanzaObjetos lanzaScript;
	
	/// <summary>
	/// Keeps later layer-8 entries from starting the launcher again.
	/// </summary>
	private bool once;

	public virtual void Start()
	{
		lanzaScript = ((LanzaObjetos)(((UnityEngine.Component)((UnityEngine.Component)this).transform.parent.Find("LanzaBarriles")).GetComponent(typeof(LanzaObjetos))));
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).gameObject.layer == 8)
		{
			if (once)
			{
				return ;
			}
			once = true;
			StartCoroutine(lanzaScript.StartLanzar());
		}
		else if (((UnityEngine.Component)other).gameObject.layer == 9)
		{
			((UnityEngine.Component)other).gameObject.SetActiveRecursively(false);
		}
	}
}
