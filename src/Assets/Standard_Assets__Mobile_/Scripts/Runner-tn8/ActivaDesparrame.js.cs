/*
 * A trigger on a child object. When an object on layer 8 enters it, it starts the parent's
 * Desparrame.LanzarTronco coroutine. The coroutine runs on this component, so it stops if this
 * object is disabled.
 */
using System;

[Serializable]
public class ActivaDesparrame : UnityEngine.MonoBehaviour
{
	private Desparrame scriptDesparrame;

	private int troncos;

	public virtual void  Start()
	{
		scriptDesparrame = (Desparrame) ((UnityEngine.Component) ((UnityEngine.Component) this).transform.parent).GetComponent(typeof(Desparrame));
	}

	public virtual void  OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component) other).gameObject.layer == 8)
		{
			StartCoroutine_Auto(scriptDesparrame.LanzarTronco());
		}
	}

	public virtual void  Main()
	{
	}
}
