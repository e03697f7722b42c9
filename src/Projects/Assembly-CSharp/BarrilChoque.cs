/*
 * When a rigidbody collision involves an object on layer 8, sets placaje on the FoxfRunner found
 * by FoxTag; nothing here clears it.
 */
using System;

[System.Serializable]
public class BarrilChoque : UnityEngine.MonoBehaviour
{
	private FoxfRunner foxRunner;

	public virtual void Start()
	{
		foxRunner = ((FoxfRunner)(((UnityEngine.GameObject)UnityEngine.GameObject.FindWithTag("FoxTag")).GetComponent(typeof(FoxfRunner))));
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		if (collision.gameObject.layer == 8)
		{
			foxRunner.placaje = true;
		}
	}
}
