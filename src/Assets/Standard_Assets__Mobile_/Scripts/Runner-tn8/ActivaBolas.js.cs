/*
 * A trigger on a child of a ball launcher that controls its parent's Bolas script. An object on
 * layer 8 makes the launcher start dropping. An object on layer 9 stops the launcher and hides
 * that object's parent, if it has one.
 */
using System;

[Serializable]
public class ActivaBolas : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject lanzaBolas;

	private Bolas lanzaScript;

	public virtual void  Start()
	{
		lanzaBolas = ((UnityEngine.Component) ((UnityEngine.Component) this).transform.parent).gameObject;
		lanzaScript = (Bolas) lanzaBolas.GetComponent(typeof(Bolas));
	}

	public virtual void  OnTriggerEnter(UnityEngine.Collider other)
	{
		// The two layer checks are separate ifs, so both are tested on every contact.
		if (((UnityEngine.Component) other).gameObject.layer == 8)
		{
			lanzaScript.StartCaer();
		}
		if (((UnityEngine.Component) other).gameObject.layer == 9)
		{
			lanzaScript.startBolas = false;
			if ((bool) (UnityEngine.Object) ((UnityEngine.Component) other).transform.parent)
			{
				((UnityEngine.Component) ((UnityEngine.Component) other).transform.parent).gameObject.SetActiveRecursively(false);
			}
		}
	}

	public virtual void  Main()
	{
	}
}
