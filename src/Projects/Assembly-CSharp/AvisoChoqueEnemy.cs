/*
 * Decides whether an enemy hit lands on the FoxfRunner found by FoxTag. The result depends on the
 * entering layer, the enemy type in malo, and how long a layer-10 object stays inside. Type 1 hits
 * on layer-8 contact. Types 2 and 3 hit only after the stay time passes hitTime, unless the fox is
 * sliding (type 2) or jumping (type 3), and both first request one brief slow motion. The shield
 * flag escudo stops all of these hits. A hit sets placaje and a type flag, which AnimationFox
 * reads for its hit animations.
 */
using System;

[System.Serializable]
public class AvisoChoqueEnemy : UnityEngine.MonoBehaviour
{
	private float timeElapsesd;
	
	private FoxfRunner foxRunner;
	
	private FoxfRunnerUnl foxfRunnerUnl;

	private UnityEngine.CharacterController controller;

	/// <summary>
	/// Starts true and is set false on any layer-8 contact and when a type 2 or 3 hit is avoided.
	/// </summary>
	public bool attack;
	
	/// <summary>
	/// Enemy type 1, 2 or 3; any other value gets no hit from the stay handler.
	/// </summary>
	public int malo;
	
	private UnityEngine.AudioSource soundEntr;
	
	private UnityEngine.AudioSource soundSalida;
	
	private float seconds1;
	
	private float seconds2;
	
	/// <summary>
	/// Limits the stay handler to requesting slow motion at most once.
	/// </summary>
	private bool firstTime;
	
	/// <summary>
	/// Set after a completed slow-motion second, so SlowMotionForSecond does nothing on later calls
	/// from this instance.
	/// </summary>
	private bool once;
	
	private StageScore scoreLocal;
	
	public AvisoChoqueEnemy()
	{
		attack = true;
	}

	public virtual void Start()
	{
		foxRunner = ((FoxfRunner)(((UnityEngine.GameObject)UnityEngine.GameObject.FindWithTag("FoxTag")).GetComponent(typeof(FoxfRunner))));
		soundEntr = ((UnityEngine.AudioSource)(((UnityEngine.Component)UnityEngine.GameObject.FindWithTag("Sounds").transform.Find("lentaEntSound")).GetComponent(typeof(UnityEngine.AudioSource))));
		soundSalida = ((UnityEngine.AudioSource)(((UnityEngine.Component)UnityEngine.GameObject.FindWithTag("Sounds").transform.Find("lentSalSound")).GetComponent(typeof(UnityEngine.AudioSource))));
		UnityEngine.GameObject scoreObject = UnityEngine.GameObject.FindWithTag("ScoreLocal");
		if (((bool)scoreObject))
		{
			scoreLocal = ((StageScore)(((UnityEngine.Component)scoreObject.transform).GetComponent(typeof(StageScore))));
		}
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (((UnityEngine.Component)other).gameObject.layer == 8)
		{
			if (foxRunner.escudo)
			{
				attack = false;
			}
			else
			{
				if (malo == 1)
				{
					foxRunner.placaje = true;
					foxRunner.isChoqueMalo1 = true;
					foxRunner.velocityJump = -2;
				}
				attack = false;
			}
		}
		else if (((UnityEngine.Component)other).gameObject.layer == 10)
		{
			if (foxRunner.escudo)
			{
				return ;
			}
			// Entering resets the stay timer so each pass is measured from zero; with the shield
			// on, the old value is kept.
			timeElapsesd = 0;
		}
		else if (((UnityEngine.Component)other).gameObject.layer == 15)
		{
			if (foxRunner.escudo)
			{
				return ;
			}
			StartCoroutine(SlowMotionForSecond());
		}
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		bool yes = true;
		if (((UnityEngine.Component)other).gameObject.layer == 10)
		{
			float hitTime = default(float);
			float slowTimeMalo2 = default(float);
			float slowTimeMalo3 = default(float);
			// Turbo shortens the hit delay from 0.2 to 0.16 s; the slow-motion delays are the same
			// either way.
			if (foxRunner.turbing)
			{
				hitTime = 0.16f;
				slowTimeMalo2 = 0.08f;
				slowTimeMalo3 = 0.1f;
			}
			else
			{
				hitTime = 0.2f;
				slowTimeMalo2 = 0.08f;
				slowTimeMalo3 = 0.1f;
			}
			if (malo == 1)
			{
				timeElapsesd += UnityEngine.Time.deltaTime;
			}
			if (malo == 2)
			{
				timeElapsesd += UnityEngine.Time.deltaTime;
				if (foxRunner.escudo)
				{
					if (!(timeElapsesd <= hitTime))
					{
						attack = false;
						return ;
					}
				}
				else
				{
					// Example for type 2 without turbo: slow motion starts after 0.08 s inside,
					// and after 0.2 s the fox is hit unless isDown. Slow motion sets timeScale to
					// 0.1, so the remaining 0.12 s take longer in real time.
					if (!(timeElapsesd <= slowTimeMalo2) && !firstTime)
					{
						firstTime = true;
						StartCoroutine(SlowMotionForSecond());
					}
					// Once past hitTime, the hit flags are set again on every stay frame, not
					// once.
					if (!(timeElapsesd <= hitTime) && !foxRunner.isDown)
					{
						foxRunner.placaje = true;
						foxRunner.isChoqueMalo2 = true;
						foxRunner.velocityJump = -2;
					}
					else if (!(timeElapsesd <= hitTime) && foxRunner.isDown == yes)
					{
						attack = false;
					}
				}
			}
			else if (malo == 3)
			{
				timeElapsesd += UnityEngine.Time.deltaTime;
				if (foxRunner.escudo)
				{
					if (!(timeElapsesd <= hitTime))
					{
						attack = false;
						return ;
					}
				}
				else
				{
					if (!(timeElapsesd <= slowTimeMalo3) && !firstTime)
					{
						firstTime = true;
						StartCoroutine(SlowMotionForSecond());
					}
					if (!(timeElapsesd <= hitTime) && !foxRunner.saltando)
					{
						if (foxRunner.escudo)
						{
							return ;
						}
						foxRunner.placaje = true;
						foxRunner.isChoqueMalo3 = true;
					}
					else if (!(timeElapsesd <= hitTime) && foxRunner.saltando == yes)
					{
						attack = false;
					}
				}
			}
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
	}

	/// <summary>
	/// Drops timeScale to 0.1 for one second of real time, then restores 1. The time is measured
	/// with realtimeSinceStartup because scaled time would stretch tenfold. It does nothing if this
	/// instance already ran it, or if timeScale is already below 1, for example during another
	/// enemy's slow motion.
	/// </summary>
	public virtual System.Collections.IEnumerator SlowMotionForSecond()
	{
		bool yes = true;
		if (once == yes)
		{
		}
		else
		{
			if (UnityEngine.Time.timeScale >= 1f) {
				seconds1 = UnityEngine.Time.realtimeSinceStartup;
				UnityEngine.Time.timeScale = 0.1f;
				soundEntr.pitch = 0.6f;
				soundEntr.Play();
				StartCoroutine(soundExit_());
				while (seconds2 - seconds1 < 1f)
				{
					yield return null;
					seconds2 = UnityEngine.Time.realtimeSinceStartup;
				}
				seconds2 = UnityEngine.Time.realtimeSinceStartup;
				UnityEngine.Time.timeScale = 1f;
				once = true;
			}
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so at timeScale 0.1 this 0.035 s delay lasts about 0.35 s
	/// of real time.
	/// </summary>
	public virtual System.Collections.IEnumerator soundExit_()
	{
		yield return new UnityEngine.WaitForSeconds(0.035f);
		soundSalida.pitch = 0.8f;
		soundSalida.Play();
	}

	public virtual void countSecondsmalo2()
	{
	}
}
