/*
 * Runs a ramp boost when something on layer 8 enters this trigger. It first cancels any jump or
 * slide the runner has in progress, then gives a raised jump speed and a forced jump or crouch for
 * 0.6 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class boostUnl : MonoBehaviour
{
	private FoxfRunner foxRunner;

	private AudioSource sound;

	private bool isGlobalMode;

	private scoreGlobalUNL globalScoreUNL;

	public boostUnl()
	{
	}

	public virtual void Start()
	{
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		sound = (AudioSource) ((Component) GameObject.FindWithTag("Sounds").transform.Find("boostSound")).GetComponent(typeof(AudioSource));
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			foxRunner.invalidateSalto = true;
			// velocityJump is forced to -10 every frame until saltando clears, and stopDesliz is
			// held until isDown clears, so powerBoost starts from neither state.
			while (foxRunner.saltando)
			{
				foxRunner.velocityJump = -10;
				yield return null;
			}
			while (foxRunner.isDown)
			{
				foxRunner.stopDesliz = true;
				yield return null;
			}
			StartCoroutine(powerBoost());
		}
	}

	public virtual void Main()
	{
	}

	public virtual IEnumerator powerBoost()
	{
		sound.Play();
		foxRunner.isBoost = true;
		foxRunner.jumpSpeed = 15;
		if (isGlobalMode)
		{
			globalScoreUNL.rampa = true;
		}
		if (foxRunner.changeControls)
		{
			foxRunner.forceAgacho = true;
		}
		else
		{
			foxRunner.forceSalto = true;
		}
		yield return new WaitForSeconds(0.6f);
		// After 0.6 seconds, jumpSpeed goes back to 8 and jumping is allowed again.
		foxRunner.jumpSpeed = 8;
		foxRunner.isBoost = false;
		foxRunner.invalidateSalto = false;
	}
}
