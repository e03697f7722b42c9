/*
 * Drives the nicoAnim and biciAnim animations, mostly side by side, together with footstep, jump
 * and slide sounds. It starts with dontUpdate set, and during that time loopMainAnims can cycle
 * between the Main1 and Main2 clips. _Start looks up the audio children, the FoxTag runner and its
 * controller, then clears dontUpdate. From then on Update picks slide, run or jump clips each
 * frame from the runner's flags. resetScene restores the stored pose and returns to the idle
 * state.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AnimationFoxUnl : MonoBehaviour
{
	private Animation animationTarget;

	private GameObject foxMalla;

	/// <summary>
	/// Assignar nico
	/// </summary>
	public Animation nicoAnim;

	/// <summary>
	/// Assignar bici
	/// </summary>
	public Animation biciAnim;

	private Transform foxRunnerNode;

	private FoxfRunnerUnl foxRunner;

	private CharacterController controller;

	private AudioSource pisadasAsfalto;

	private AudioSource jumpS;

	/// <summary>
	/// Latch so that only one jump sound plays per airborne phase; it is cleared on grounded
	/// frames.
	/// </summary>
	private bool oncejump;

	/// <summary>
	/// Latch so that only one slide sound plays per slide; it is cleared on any frame where the
	/// runner's isDown is false.
	/// </summary>
	private bool oncedesliz;

	private AudioSource jumpVoiceS;

	private AudioSource deslizS;

	private AudioSource ouchS;

	private bool ouchOne;

	private int scene;

	/// <summary>
	/// Copied to the footstep source's pitch on every active Update by setPitch.
	/// </summary>
	public float pitch;

	/// <summary>
	/// While true, Update does nothing and loopMainAnims keeps looping; the constructor and
	/// resetScene set it, and only _Start clears it.
	/// </summary>
	private bool dontUpdate;

	/// <summary>
	/// Pose recorded in Start and restored by resetScene.
	/// </summary>
	private Vector3 mInitPos;

	private Quaternion mInitRot;

	/// <summary>
	/// Polled by loopMainAnims after its yields so that a running loop can end.
	/// </summary>
	private bool shouldExit;

	public AnimationFoxUnl()
	{
		pitch = 1f;
		dontUpdate = true;
	}

	/// <summary>
	/// Stops every coroutine, ending any loopMainAnims, then reruns Start, which stops both
	/// animations and records the pose just restored; _Start must run again before Update acts.
	/// </summary>
	public virtual void resetScene()
	{
		oncejump = false;
		oncedesliz = false;
		ouchOne = false;
		scene = 0;
		pitch = 1f;
		dontUpdate = true;
		transform.position = mInitPos;
		transform.rotation = mInitRot;
		StopAllCoroutines();
		Start();
	}

	public virtual void Start()
	{
		mInitPos = transform.position;
		mInitRot = transform.rotation;
		nicoAnim.Stop();
		nicoAnim.wrapMode = WrapMode.Loop;
		nicoAnim["desliza"].wrapMode = WrapMode.ClampForever;
		nicoAnim["salto"].wrapMode = WrapMode.ClampForever;
		biciAnim.Stop();
		biciAnim.wrapMode = WrapMode.Loop;
		biciAnim["desliza"].wrapMode = WrapMode.ClampForever;
		biciAnim["salto"].wrapMode = WrapMode.ClampForever;
	}

	/// <summary>
	/// Holds shouldExit for 0.3 s, longer than any wait inside loopMainAnims (at most 0.1 s), so
	/// the old loop exits before a fresh one starts.
	/// </summary>
	public virtual IEnumerator stopMainLoopAnims()
	{
		shouldExit = true;
		yield return new WaitForSeconds(0.3f);
		shouldExit = false;
		StartCoroutine_Auto(loopMainAnims());
	}

	/// <summary>
	/// Picks Main1 or Main2 with even odds and lets nicoAnim's clip reach normalizedTime 0.9, then
	/// picks again; a different clip is cross-faded in and the old one stopped 0.1 s later, while a
	/// repeated clip waits until nicoAnim stops playing and then restarts.
	/// </summary>
	public virtual IEnumerator loopMainAnims()
	{
		bool condition = true;
		string currentAnim = null;
		string lastAnim = null;
		if (!(UnityEngine.Random.value <= 0.5f))
		{
			currentAnim = "Main1";
		}
		else
		{
			currentAnim = "Main2";
		}
		lastAnim = currentAnim;
		// Once mode lets a clip end, so isPlaying can turn false when the same clip is picked
		// again.
		nicoAnim["Main1"].wrapMode = WrapMode.Once;
		biciAnim["Main1"].wrapMode = WrapMode.Once;
		nicoAnim["Main2"].wrapMode = WrapMode.Once;
		biciAnim["Main2"].wrapMode = WrapMode.Once;
		nicoAnim.CrossFade(currentAnim, 0.1f);
		biciAnim.CrossFade(currentAnim, 0.1f);
		while (dontUpdate == condition)
		{
			while (nicoAnim[currentAnim].normalizedTime < 0.9f)
			{
				if (shouldExit)
				{
					yield break;
				}
				yield return null;
			}
			if (!(UnityEngine.Random.value <= 0.5f))
			{
				currentAnim = "Main1";
			}
			else
			{
				currentAnim = "Main2";
			}
			if (lastAnim != currentAnim)
			{
				nicoAnim.CrossFade(currentAnim, 0.1f);
				biciAnim.CrossFade(currentAnim, 0.1f);
				yield return new WaitForSeconds(0.1f);
				if (shouldExit)
				{
					yield break;
				}
				nicoAnim.Stop(lastAnim);
				biciAnim.Stop(lastAnim);
			}
			else
			{
				while (nicoAnim.isPlaying)
				{
					if (shouldExit)
					{
						yield break;
					}
					yield return null;
				}
				nicoAnim.Play(currentAnim);
				biciAnim.Play(currentAnim);
			}
			lastAnim = currentAnim;
			yield return new WaitForSeconds(0.1f);
			if (shouldExit)
			{
				yield break;
			}
		}
	}

	public virtual void _PreStart()
	{
		nicoAnim.CrossFade("MainTap", 0.1f);
		biciAnim.CrossFade("MainTap", 0.1f);
	}

	public virtual void _Contento()
	{
	}

	/// <summary>
	/// Chooses the jump sound pair from selectedCharacter: 2 to 5 use suffixed children (3 gives
	/// jumpSound03 and jumpVoiceSound03); any other value, or no ScoreGlobalUNL object, keeps the
	/// default children.
	/// </summary>
	public virtual void _Start()
	{
		GameObject scoreGlobalObj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		scoreGlobalUNL scoreGlobal = null;
		if ((bool)scoreGlobalObj)
		{
			scoreGlobal = (scoreGlobalUNL)scoreGlobalObj.GetComponent(typeof(scoreGlobalUNL));
		}
		pisadasAsfalto = (AudioSource)transform.Find("pisadaAsfalto").GetComponent(typeof(AudioSource));
		jumpS = (AudioSource)transform.Find("jumpSound").GetComponent(typeof(AudioSource));
		jumpVoiceS = (AudioSource)transform.Find("jumpVoiceSound").GetComponent(typeof(AudioSource));
		if ((bool)scoreGlobalObj && scoreGlobal.selectedCharacter == 2)
		{
			jumpS = (AudioSource)transform.Find("jumpSound02").GetComponent(typeof(AudioSource));
			jumpVoiceS = (AudioSource)transform.Find("jumpVoiceSound02").GetComponent(typeof(AudioSource));
		}
		if ((bool)scoreGlobalObj && scoreGlobal.selectedCharacter == 3)
		{
			jumpS = (AudioSource)transform.Find("jumpSound03").GetComponent(typeof(AudioSource));
			jumpVoiceS = (AudioSource)transform.Find("jumpVoiceSound03").GetComponent(typeof(AudioSource));
		}
		if ((bool)scoreGlobalObj && scoreGlobal.selectedCharacter == 4)
		{
			jumpS = (AudioSource)transform.Find("jumpSound04").GetComponent(typeof(AudioSource));
			jumpVoiceS = (AudioSource)transform.Find("jumpVoiceSound04").GetComponent(typeof(AudioSource));
		}
		if ((bool)scoreGlobalObj && scoreGlobal.selectedCharacter == 5)
		{
			jumpS = (AudioSource)transform.Find("jumpSound05").GetComponent(typeof(AudioSource));
			jumpVoiceS = (AudioSource)transform.Find("jumpVoiceSound05").GetComponent(typeof(AudioSource));
		}
		deslizS = (AudioSource)transform.Find("deslizSound").GetComponent(typeof(AudioSource));
		deslizS.Play();
		foxRunnerNode = GameObject.FindWithTag("FoxTag").transform;
		foxRunner = (FoxfRunnerUnl)foxRunnerNode.GetComponent(typeof(FoxfRunnerUnl));
		controller = (CharacterController)foxRunnerNode.Find("Collision_Node").GetComponent(typeof(CharacterController));
		nicoAnim.wrapMode = WrapMode.Loop;
		nicoAnim["desliza"].wrapMode = WrapMode.ClampForever;
		nicoAnim["salto"].wrapMode = WrapMode.ClampForever;
		biciAnim.wrapMode = WrapMode.Loop;
		biciAnim["desliza"].wrapMode = WrapMode.ClampForever;
		biciAnim["salto"].wrapMode = WrapMode.ClampForever;

		// Cleared only after every reference above is set, because Update dereferences them.
		dontUpdate = false;
	}

	/// <summary>
	/// Priority is placaje, which silences footsteps and skips the rest, then isDown for the slide,
	/// then grounded for the run, then saltando for the jump; in the air without saltando nothing
	/// changes.
	/// </summary>
	public virtual void Update()
	{
		bool condition = true;
		if (!dontUpdate)
		{
			setPitch();
			if (foxRunner.placaje == condition)
			{
				stopSuelo();
				return;
			}
			if (!foxRunner.isDown)
			{
				oncedesliz = false;
			}
			if (foxRunner.isDown)
			{
				nicoAnim["desliza"].speed = 1f;
				nicoAnim.CrossFade("desliza", 0.1f);
				biciAnim["desliza"].speed = 1f;
				biciAnim.CrossFade("desliza", 0.1f);
				stopSuelo();
				if (!oncedesliz)
				{
					oncedesliz = true;
					deslizS.Play();
				}
			}
			else if (controller.isGrounded)
			{
				oncejump = false;
				// The run clip plays at 0.8 speed normally and at 1 while turbing.
				if (!foxRunner.turbing)
				{
					nicoAnim["corre"].speed = 0.8f;
					biciAnim["corre"].speed = 0.8f;
				}
				if (foxRunner.turbing)
				{
					nicoAnim["corre"].speed = 1f;
					biciAnim["corre"].speed = 1f;
				}
				nicoAnim.CrossFade("corre", 0.1f);
				biciAnim.CrossFade("corre", 0.1f);
				// Footsteps play only at normal time scale, so pauses or slow motion silence them.
				if (Time.timeScale == 1)
				{
					playSuelo();
				}
				else
				{
					stopSuelo();
				}
			}
			else if (foxRunner.saltando)
			{
				if (!foxRunner.isBoost)
				{
					// When not boosting and not falling faster than 1 unit/s, a jump clip past 0.5
					// s is rewound; for example velocity.y 2 and time 0.6 set time to 0, which
					// holds the rising part.
					if (!(controller.velocity.y <= -1) && !(nicoAnim["salto"].time <= 0.5f))
					{
						nicoAnim["salto"].time = 0f;
					}
					if (!(controller.velocity.y <= -1) && !(biciAnim["salto"].time <= 0.5f))
					{
						biciAnim["salto"].time = 0f;
					}
				}
				nicoAnim["salto"].speed = 1f;
				nicoAnim.CrossFade("salto", 0.1f);
				biciAnim["salto"].speed = 1f;
				biciAnim.CrossFade("salto", 0.1f);
				stopSuelo();
				if (!oncejump)
				{
					oncejump = true;
					// A value above 0.75 plays the voice, so roughly one jump in four uses
					// jumpVoiceS and the rest use jumpS.
					if (!(UnityEngine.Random.value <= 0.75f))
					{
						jumpVoiceS.Play();
					}
					else
					{
						jumpS.Play();
					}
				}
			}
		}
	}

	public virtual void playSuelo()
	{
		// Not restarted while already playing, so calls on every grounded frame keep one
		// continuous sound; it is skipped while the runner is deslizando.
		if (!foxRunner.deslizando && !pisadasAsfalto.isPlaying)
		{
			pisadasAsfalto.Play();
		}
	}

	public virtual void stopSuelo()
	{
		if (pisadasAsfalto.isPlaying)
		{
			pisadasAsfalto.Stop();
		}
	}

	public virtual void setPitch()
	{
		pisadasAsfalto.pitch = pitch;
	}
}
