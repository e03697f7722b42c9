/*
 * When a layer-8 collider enters this trigger, jumping is blocked and the coroutine waits out any
 * current jump (pushing jump velocity down each frame) and slide (requesting a stop each frame).
 * Only then does powerBoost run.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Boost : MonoBehaviour {
	private FoxfRunner foxRunner;
	private AudioSource sound;
	
	void Start () {
		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunner>();
		sound = GameObject.FindWithTag("Sounds").transform.Find("boostSound").GetComponent<AudioSource>();
	}

	IEnumerator OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == 8) {
			foxRunner.invalidateSalto = true;
			while (foxRunner.saltando) {
				foxRunner.velocityJump = -10;
				yield return null;
			}
			while (foxRunner.isDown) {
				foxRunner.stopDesliz = true;
				yield return null;
			}
			StartCoroutine(powerBoost());
		}
	}
	
	public IEnumerator powerBoost() {
		sound.Play();
		foxRunner.speed = 30;
		foxRunner.jumpSpeed = 10;
		if (foxRunner.changeControls) foxRunner.forceAgacho = true;
		else foxRunner.forceSalto = true;
		// After 0.6 s, speed and jumpSpeed go back to the fixed values 15 and 8, not to whatever
		// they held before, and jumping is allowed again.
		yield return new WaitForSeconds(0.6f);
		foxRunner.speed = 15;
		foxRunner.jumpSpeed = 8;
		foxRunner.invalidateSalto = false;
	}
}
