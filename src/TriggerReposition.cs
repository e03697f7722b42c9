/*
 * Looks up the generator-tagged RandomLevel02 and FoxNode's FoxfRunnerUnl at Start and sets
 * typeOfTrack to 1; its trigger handler has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class TriggerReposition : MonoBehaviour
{
	private RandomLevel02 mRandomLevel;
	private FoxfRunnerUnl foxRunner;
	private int typeOfTrack;

	public virtual void Start()
	{
		mRandomLevel = (RandomLevel02)GameObject.FindWithTag("generator").GetComponent(typeof(RandomLevel02));
		foxRunner = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
		typeOfTrack = 1;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
	}

	public virtual void Main()
	{
	}
}
