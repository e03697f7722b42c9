/*
 * Drives the fox model's animation and footstep audio from the state flags of the FoxfRunner on
 * the FoxTag object. Start works out a scene group, 1 or 2, from a scene number, caches child
 * AudioSources and the Animation on the FoxMalla object, and sets wrap modes. Each Update first
 * applies the shared pitch to the five footstep sources. It then picks one animation by priority:
 * hit reactions, tackle, slide, running on the ground, jumping. playSuelo keeps one footstep loop
 * playing for the current surface, and stopSuelo silences all five.
 */
using System;

[System.Serializable]
public class AnimationFox : UnityEngine.MonoBehaviour
{
	private UnityEngine.Animation animationTarget;
	
	private UnityEngine.GameObject foxMalla;
	
	private UnityEngine.Transform foxRunnerNode;
	
	private FoxfRunner foxRunner;
	
	private UnityEngine.CharacterController controller;
	
	private UnityEngine.AudioSource pisadasHierva;
	
	private UnityEngine.AudioSource pisadasTierra;
	
	private UnityEngine.AudioSource pisadasAsfalto;
	
	private UnityEngine.AudioSource pisadasAgua;

	private UnityEngine.AudioSource pisadasMadera;

	private UnityEngine.AudioSource jumpS;
	
	/// <summary>
	/// Set when the jump sounds play and cleared once grounded, so each jump plays them once.
	/// </summary>
	private bool oncejump;

	/// <summary>
	/// Guards deslizS so it plays once per slide; it is cleared in any frame where isDown is false.
	/// </summary>
	private bool oncedesliz;
	
	private UnityEngine.AudioSource jumpVoiceS;
	
	private UnityEngine.AudioSource deslizS;
	
	private UnityEngine.AudioSource ouchS;
	
	private bool ouchOne;
	
	/// <summary>
	/// 1 for scene numbers up to 10 and 2 above. It stays 0 when neither score object exists, and
	/// then playSuelo starts only wood steps, when madera is nonzero.
	/// </summary>
	private int scene;
	
	/// <summary>
	/// Copied to all five footstep sources every frame by setPitch, so a change takes effect on the
	/// next Update.
	/// </summary>
	public float pitch;
	
	public AnimationFox()
	{
		pitch = 1;
	}

	public virtual void Start()
	{
		// The global score object takes precedence; the local StageScore is consulted only when no
		// ScoreManager-tagged object exists.
		UnityEngine.GameObject scoreManager = UnityEngine.GameObject.FindWithTag("ScoreManager");
		if (((bool)scoreManager))
		{
			ScoreManagerGlobal globalScore = ((ScoreManagerGlobal)(((UnityEngine.Component)scoreManager.transform).GetComponent(typeof(ScoreManagerGlobal))));
			int sceneToLoad = globalScore.sceneToLoad;
			// For example, sceneToLoad 10 gives scene group 1 and 11 gives 2.
			if (sceneToLoad <= 10)
			{
				scene = 1;
			}
			else
			{
				scene = 2;
			}
		}
		else
		{
			UnityEngine.GameObject scoreLocal = UnityEngine.GameObject.FindWithTag("ScoreLocal");
			if (((bool)scoreLocal))
			{
				StageScore stageScore = ((StageScore)(((UnityEngine.Component)scoreLocal.transform).GetComponent(typeof(StageScore))));
				int sceneEditor = stageScore.numSceneEditor;
				if (sceneEditor <= 10)
				{
					scene = 1;
				}
				else
				{
					scene = 2;
				}
			}
		}
		// Each lookup needs the named child to exist; Find returns null for a missing child, and
		// the GetComponent call on it then throws.
		pisadasHierva = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("pisadaHierva")).GetComponent(typeof(UnityEngine.AudioSource))));
		pisadasTierra = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("pisadaTierra")).GetComponent(typeof(UnityEngine.AudioSource))));
		pisadasAsfalto = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("pisadaAsfalto")).GetComponent(typeof(UnityEngine.AudioSource))));
		pisadasAgua = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("pisadaAgua")).GetComponent(typeof(UnityEngine.AudioSource))));
		pisadasMadera = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("pisadaMadera")).GetComponent(typeof(UnityEngine.AudioSource))));
		jumpS = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("jumpSound")).GetComponent(typeof(UnityEngine.AudioSource))));
		jumpVoiceS = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("jumpVoiceSound")).GetComponent(typeof(UnityEngine.AudioSource))));
		deslizS = ((UnityEngine.AudioSource)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("deslizSound")).GetComponent(typeof(UnityEngine.AudioSource))));
		foxMalla = UnityEngine.GameObject.FindWithTag("FoxMalla");
		animationTarget = ((UnityEngine.Animation)(foxMalla.GetComponent(typeof(UnityEngine.Animation))));
		foxRunnerNode = UnityEngine.GameObject.FindWithTag("FoxTag").transform;
		foxRunner = ((FoxfRunner)(((UnityEngine.Component)foxRunnerNode).GetComponent(typeof(FoxfRunner))));
		controller = ((UnityEngine.CharacterController)(((UnityEngine.Component)foxRunnerNode.Find("Collision_Node")).GetComponent(typeof(UnityEngine.CharacterController))));
		// Loop is the default. The slide, jump and three hit clips clamp on their last frame,
		// holding the final pose until another clip is cross-faded in.
		animationTarget.wrapMode = UnityEngine.WrapMode.Loop;
		animationTarget["desliz"].wrapMode = UnityEngine.WrapMode.ClampForever;
		animationTarget["salto"].wrapMode = UnityEngine.WrapMode.ClampForever;
		animationTarget["malo3_golpe_fix"].wrapMode = UnityEngine.WrapMode.ClampForever;
		animationTarget["malo2_golpe"].wrapMode = UnityEngine.WrapMode.ClampForever;
		animationTarget["malo1_golpeb"].wrapMode = UnityEngine.WrapMode.ClampForever;
		// This run speed of 3 lasts only until the first grounded Update sets it to 0.8 or 1.
		animationTarget["corre"].speed = 3;
		animationTarget.CrossFade("corre", 0.1f);
	}

	public virtual void Update()
	{
		bool yes = true;
		setPitch();
		// Hit flags are tested in the order 3, 2, 1, so the first one set wins. Each returns early
		// with steps stopped, so no later state overrides the hit pose.
		if (foxRunner.isChoqueMalo3)
		{
			animationTarget["malo3_golpe_fix"].speed = 1.8f;
			animationTarget.CrossFade("malo3_golpe_fix", 0.02f);
			stopSuelo();
			return ;
		}
		else if (foxRunner.isChoqueMalo2)
		{
			animationTarget["malo2_golpe"].speed = 1.8f;
			animationTarget.CrossFade("malo2_golpe", 0.02f);
			stopSuelo();
			return ;
		}
		else if (foxRunner.isChoqueMalo1)
		{
			animationTarget["malo1_golpeb"].speed = 1.8f;
			animationTarget.CrossFade("malo1_golpeb", 0.02f);
			stopSuelo();
			return ;
		}
		else if (foxRunner.placaje == yes)
		{
			// A tackle with no hit flag set only silences footsteps and leaves the current clip
			// playing.
			stopSuelo();
			return ;
		}
		if (!foxRunner.isDown)
		{
			oncedesliz = false;
		}
		// Sliding outranks the grounded and jump states, and its sound plays only on the first
		// sliding frame.
		if (foxRunner.isDown)
		{
			animationTarget["desliz"].speed = 1;
			animationTarget.CrossFade("desliz", 0.1f);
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
			// The running clip plays at 0.8 normally and at 1 while turbing.
			if (!foxRunner.turbing)
			{
				animationTarget["corre"].speed = 0.8f;
			}
			if (foxRunner.turbing)
			{
				animationTarget["corre"].speed = 1;
			}
			animationTarget.CrossFade("corre", 0.1f);
			// Footsteps play only at normal time scale, so during slow motion, such as the 0.1 set
			// by AvisoChoqueEnemy.SlowMotionForSecond, they are stopped.
			if (UnityEngine.Time.timeScale == 1)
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
			// While vertical velocity is above -1 and the clip is past 0.5 s, the jump clip is
			// rewound to 0. It keeps replaying its first half until the fall is faster. A fox
			// neither grounded nor jumping keeps its current clip.
			if (!(controller.velocity.y <= -1) && !(animationTarget["salto"].time <= 0.5f))
			{
				animationTarget["salto"].time = 0;
			}
			animationTarget["salto"].speed = 1;
			animationTarget.CrossFade("salto", 0.1f);
			stopSuelo();
			if (!oncejump)
			{
				oncejump = true;
				jumpS.Play();
				// Random.value above 0.9, about one jump in ten, also plays the voice clip.
				if (!(UnityEngine.Random.value <= 0.9f))
				{
					jumpVoiceS.Play();
				}
			}
		}
	}

	/// <summary>
	/// Chooses a footstep source by surface. A nonzero madera means wood. In scene 1, grass picks
	/// grass steps and otherwise earth. In scene 2, rugby picks grass, deslizando picks water and
	/// otherwise asphalt. Each branch stops the other four sources and starts its own only if it is
	/// not already playing, so calling this every frame never restarts the loop.
	/// </summary>
	public virtual void playSuelo()
	{
		bool yes = true;
		if (foxRunner.madera != 0)
		{
			if (pisadasHierva.isPlaying)
			{
				pisadasHierva.Stop();
			}
			if (pisadasTierra.isPlaying)
			{
				pisadasTierra.Stop();
			}
			if (pisadasAsfalto.isPlaying)
			{
				pisadasAsfalto.Stop();
			}
			if (pisadasAgua.isPlaying)
			{
				pisadasAgua.Stop();
			}
			if (!pisadasMadera.isPlaying)
			{
				pisadasMadera.Play();
			}
		}
		else if (scene == 1 && !foxRunner.grass)
		{
			if (pisadasMadera.isPlaying)
			{
				pisadasMadera.Stop();
			}
			if (pisadasHierva.isPlaying)
			{
				pisadasHierva.Stop();
			}
			if (pisadasAsfalto.isPlaying)
			{
				pisadasAsfalto.Stop();
			}
			if (pisadasAgua.isPlaying)
			{
				pisadasAgua.Stop();
			}
			if (!pisadasTierra.isPlaying)
			{
				pisadasTierra.Play();
			}
		}
		else if (scene == 1 && foxRunner.grass == yes)
		{
			if (pisadasMadera.isPlaying)
			{
				pisadasMadera.Stop();
			}
			if (pisadasTierra.isPlaying)
			{
				pisadasTierra.Stop();
			}
			if (pisadasAsfalto.isPlaying)
			{
				pisadasAsfalto.Stop();
			}
			if (pisadasAgua.isPlaying)
			{
				pisadasAgua.Stop();
			}
			if (!pisadasHierva.isPlaying)
			{
				pisadasHierva.Play();
			}
		}
		else if (scene == 2 && !foxRunner.deslizando && !foxRunner.rugby)
		{
			if (pisadasMadera.isPlaying)
			{
				pisadasMadera.Stop();
			}
			if (pisadasHierva.isPlaying)
			{
				pisadasHierva.Stop();
			}
			if (pisadasTierra.isPlaying)
			{
				pisadasTierra.Stop();
			}
			if (pisadasAgua.isPlaying)
			{
				pisadasAgua.Stop();
			}
			if (!pisadasAsfalto.isPlaying)
			{
				pisadasAsfalto.Play();
			}
		}
		else if (scene == 2 && foxRunner.deslizando == yes && !foxRunner.rugby)
		{
			if (pisadasMadera.isPlaying)
			{
				pisadasMadera.Stop();
			}
			if (pisadasHierva.isPlaying)
			{
				pisadasHierva.Stop();
			}
			if (pisadasTierra.isPlaying)
			{
				pisadasTierra.Stop();
			}
			if (pisadasAsfalto.isPlaying)
			{
				pisadasAsfalto.Stop();
			}
			if (!pisadasAgua.isPlaying)
			{
				pisadasAgua.Play();
			}
		}
		else if (scene == 2 && foxRunner.rugby == yes)
		{
			if (pisadasMadera.isPlaying)
			{
				pisadasMadera.Stop();
			}
			if (pisadasTierra.isPlaying)
			{
				pisadasTierra.Stop();
			}
			if (pisadasAsfalto.isPlaying)
			{
				pisadasAsfalto.Stop();
			}
			if (pisadasAgua.isPlaying)
			{
				pisadasAgua.Stop();
			}
			if (!pisadasHierva.isPlaying)
			{
				pisadasHierva.Play();
			}
		}
	}

	/// <summary>
	/// Stops any of the five footstep sources that is playing; used by every non-running state.
	/// </summary>
	public virtual void stopSuelo()
	{
		if (pisadasMadera.isPlaying)
		{
			pisadasMadera.Stop();
		}
		if (pisadasHierva.isPlaying)
		{
			pisadasHierva.Stop();
		}
		if (pisadasTierra.isPlaying)
		{
			pisadasTierra.Stop();
		}
		if (pisadasAsfalto.isPlaying)
		{
			pisadasAsfalto.Stop();
		}
		if (pisadasAgua.isPlaying)
		{
			pisadasAgua.Stop();
		}
	}

	/// <summary>
	/// Applies the shared pitch field to the five footstep sources; the jump and slide sounds keep
	/// their own pitch.
	/// </summary>
	public virtual void setPitch()
	{
		pisadasMadera.pitch = pitch;
		pisadasHierva.pitch = pitch;
		pisadasTierra.pitch = pitch;
		pisadasAsfalto.pitch = pitch;
		pisadasAgua.pitch = pitch;
	}
}
