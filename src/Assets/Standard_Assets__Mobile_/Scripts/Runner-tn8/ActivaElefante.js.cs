/*
 * A trigger on a child object. When an object on layer 8 enters it, it runs the parent's
 * ElefanteCruzando.LanzarElefante coroutine. The coroutine is hosted on this component.
 */
using System;

[Serializable]
public class ActivaElefante : UnityEngine.MonoBehaviour
{
	private ElefanteCruzando scriptElefante;

	public virtual void  Start()
	{
		scriptElefante = (ElefanteCruzando) ((UnityEngine.Component) ((UnityEngine.Component) this).transform.parent).GetComponent(typeof(ElefanteCruzando));
	}

	public virtual void  OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component) other).gameObject.layer == 8)
		{
			StartCoroutine_Auto(scriptElefante.LanzarElefante());
		}
	}

	public virtual void  Main()
	{
	}
}
