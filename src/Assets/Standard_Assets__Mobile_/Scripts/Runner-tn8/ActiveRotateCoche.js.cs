/*
 * A trigger that calls startRotate on the assigned RotateCoche when an object on layer 8 enters
 * it.
 */
using System;

[Serializable]
public class ActiveRotateCoche : UnityEngine.MonoBehaviour
{
	public RotateCoche script;

	private FoxfRunner foxRunner;

	public virtual void  Start()
	{
		// This throws if no object in the scene has the tag "FoxTag".
		foxRunner = (FoxfRunner) UnityEngine.GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
	}

	public virtual void  OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component) other).gameObject.layer == 8)
		{
			script.startRotate();
		}
	}

	public virtual void  Main()
	{
	}
}
