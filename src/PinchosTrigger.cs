/*
 * Spike trigger: when an object on layer 8 enters, it plays the attached sound if there is one,
 * sets placaje on the tagged FoxfRunner and sets its gravity to zero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PinchosTrigger : MonoBehaviour
{
	private FoxfRunner foxRunner;

	private AudioSource fallSound;

	public PinchosTrigger() {}
	public virtual void Start()
	{
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		fallSound = (AudioSource) transform.GetComponent(typeof(AudioSource));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			// The AudioSource is optional; without one, the hit is still applied.
			if (fallSound) fallSound.Play();
			foxRunner.placaje = true;
			foxRunner.gravity = 0;
		}
	}
	public virtual void Main() {}
}
