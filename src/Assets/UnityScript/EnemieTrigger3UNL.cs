/*
 * When a collider on layer 8 enters this trigger, the enemy capsule either vanishes for 1.5
 * seconds, if the runner is fast (speed 32 or more) or boosted, or, if the runner's speed matches
 * `velocity`, starts a chase. `StartMoving` walks the capsule toward the Collision_Node while
 * `capsuleChoque.attack` stays true. It then pushes the capsule along its forward axis for 1.5
 * real seconds, and unless `placaje` is set, counts a hit and restores the pose saved in `Start`.
 * `Start` must run first, since every other method uses its cached lookups.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemieTrigger3UNL : MonoBehaviour
{
	private FoxfRunner foxRunner;

	private GameObject pJTemp;

	private Transform enemy;

	private Transform slowMotion;

	private bool attack;

	private Vector3 direction_;

	private Vector3 tempDirection_;

	private Animation animationTarget;

	private Transform poli;

	public CapsuleEnemyUNL3 capsuleChoque;

	private Transform collision_Node;

	public int velocity;

	private AudioSource escudoHitSound;

	private Vector3 originalPos;

	private Quaternion originalRot;

	private bool isGlobalMode;

	private scoreGlobalUNL globalScoreUNL;

	public virtual void Start()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// Global score mode is on only when an object tagged ScoreGlobalUNL exists; otherwise hits
		// are not counted in `malos`.
		if ((bool)gameObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));
		}
		escudoHitSound = (AudioSource)GameObject.FindWithTag("shieldHit").GetComponent(typeof(AudioSource));
		// The parent must hold a child named Capsule, which in turn holds CapsuleSlowMotion and
		// Malo03; later calls rely on all three being found.
		enemy = base.transform.parent.Find("Capsule");
		slowMotion = enemy.Find("CapsuleSlowMotion");
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		collision_Node = GameObject.Find("Collision_Node").transform;
		poli = enemy.Find("Malo03");
		animationTarget = (Animation)base.transform.parent.Find("Capsule").transform.Find("Malo03").GetComponent(typeof(Animation));
		// Idle plays at a tenth of normal speed until the trip animation replaces it.
		animationTarget["idle"].speed = 0.1f;
		animationTarget.Play("idle");
		// Saved so `resetState` can return the enemy here after each attack.
		originalPos = enemy.position;
		originalRot = enemy.rotation;
		pJTemp = new GameObject("PJTemp");
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			// A fast or boosted runner hides the enemy instead of being attacked; the active check
			// stops a second entry during the 1.5-second wait from restarting the hide.
			if (foxRunner.speed >= 32 || foxRunner.isInvisibleBoostUnl)
			{
				if (enemy.gameObject.active)
				{
					enemy.gameObject.active = false;
					slowMotion.gameObject.active = false;
					yield return new WaitForSeconds(1.5f);
					enemy.gameObject.active = true;
					slowMotion.gameObject.active = true;
				}
			}
			else if (Mathf.Approximately(foxRunner.speed, velocity))
			{
				// Reached only when the speed is below 32 and approximately equals `velocity`;
				// `pJTemp` is placed at the entering object's position, under this trigger.
				pJTemp.transform.parent = base.transform;
				pJTemp.transform.position = other.transform.position;
				// This flag is the chase loop's condition; this class clears it only in
				// `resetState`, after the chase has ended.
				capsuleChoque.attack = true;
				StartCoroutine(StartMoving());
			}
		}
	}

	public virtual IEnumerator StartMoving()
	{
		animationTarget.CrossFade("zancadilla", 0.1f);
		float timeGiro = 0f;
		float seconds1GIRO = Time.realtimeSinceStartup;
		float seconds2GIRO = Time.realtimeSinceStartup;
		int velocity_malo = 10;
		while (capsuleChoque.attack)
		{
			timeGiro += 1f;
			// After normalizing, y is zeroed, so the speed drops when the node is above or below:
			// direction (3,4,0) becomes (0.6,0.8,0), then (0.6,0,0), giving 6 units/s instead of
			// 10.
			direction_ = collision_Node.position - enemy.position;
			direction_.Normalize();
			direction_.y = 0f;
			enemy.position = enemy.position + direction_ * Time.deltaTime * (float)velocity_malo;
			yield return new WaitForEndOfFrame();
		}
		int escudo_dir = default(int);
		// With the shield up the enemy moves backward at 15*5 = 75 units/s with a hit sound;
		// otherwise it moves forward at 15 units/s.
		if (foxRunner.escudo)
		{
			escudo_dir = -5;
			escudoHitSound.Play();
		}
		else
		{
			escudo_dir = 1;
		}
		// Timed with real time, which ignores `timeScale`, so the push always lasts 1.5 seconds
		// even during slow motion.
		float seconds1 = Time.realtimeSinceStartup;
		float seconds2 = Time.realtimeSinceStartup;
		while (seconds2 - seconds1 < 1.5f)
		{
			enemy.position = enemy.position + enemy.forward * Time.deltaTime * 15f * (float)escudo_dir;
			yield return null;
			seconds2 = Time.realtimeSinceStartup;
		}
		// If `placaje` is set, no hit is counted and the enemy stays where it was pushed.
		if (!foxRunner.placaje)
		{
			if (isGlobalMode)
			{
				globalScoreUNL.malos = globalScoreUNL.malos + 1;
			}
			resetState();
		}
	}

	/// <summary>
	/// Restarts the shield-hit sound, resetting volume to 1 only when it was already playing.
	/// </summary>
	public virtual void playHit()
	{
		if (escudoHitSound.isPlaying)
		{
			escudoHitSound.Stop();
			escudoHitSound.volume = 1f;
		}
		escudoHitSound.Play();
		while (escudoHitSound.isPlaying)
		{
			escudoHitSound.volume = escudoHitSound.volume - 0.3f * Time.deltaTime;
			if (!(escudoHitSound.volume > 0f))
			{
				escudoHitSound.Stop();
			}
		}
	}

	/// <summary>
	/// Returns the enemy to idle at its saved pose and clears `attack`, so a new trigger can start
	/// another chase.
	/// </summary>
	public virtual void resetState()
	{
		animationTarget.CrossFade("idle", 0.1f);
		enemy.position = originalPos;
		enemy.rotation = originalRot;
		capsuleChoque.attack = false;
	}

	public virtual void Main()
	{
	}
}
