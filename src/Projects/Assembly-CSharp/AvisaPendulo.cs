/*
 * Each time an object on layer 8 enters this trigger, calls enablePendulo on the PenduloChoque of
 * the parent object, with no once-only guard.
 */
using System;

[System.Serializable]
public class AvisaPendulo : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject pendulo;
	
	private PenduloChoque lanzaScript;

	public virtual void Start()
	{
		pendulo = ((UnityEngine.Component)((UnityEngine.Component)this).transform.parent).gameObject;
		lanzaScript = ((PenduloChoque)(pendulo.GetComponent(typeof(PenduloChoque))));
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).gameObject.layer == 8)
		{
			lanzaScript.enablePendulo();
		}
	}
}
