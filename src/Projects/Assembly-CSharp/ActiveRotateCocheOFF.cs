/*
 * Waits six seconds after an object on layer 8 enters this trigger, then calls stopRotate on the
 * assigned RotateCoche script.
 */
using System;

[System.Serializable]
public class ActiveRotateCocheOFF : UnityEngine.MonoBehaviour
{
	public RotateCoche script;
	
	private FoxfRunner foxRunner;
	
	public virtual void Start()
	{
		foxRunner = ((FoxfRunner)(((UnityEngine.GameObject)UnityEngine.GameObject.FindWithTag("FoxTag")).GetComponent(typeof(FoxfRunner))));
	}

	/// <summary>
	/// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so the six-second wait
	/// does not block the frame.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).gameObject.layer == 8)
		{
			yield return new UnityEngine.WaitForSeconds(6);
			script.stopRotate();
		}
	}
}
