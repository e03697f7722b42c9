/*
 * Measures how long a layer-10 object stays inside this trigger. timeElapsesd is reset to zero on
 * entry and grows by Time.deltaTime on each stay callback.
 */
using System;

[System.Serializable]
public class AvisoChoque : UnityEngine.MonoBehaviour
{
	private float timeElapsesd;
	
	private FoxfRunner foxRunner;

	private UnityEngine.CharacterController controller;

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).gameObject.layer == 10)
		{
			timeElapsesd = 0;
		}
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).gameObject.layer == 10)
		{
			timeElapsesd += UnityEngine.Time.deltaTime;
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).gameObject.layer == 10)
		{
		}
	}
}
