/*
 * Moves a camera along a chain of child waypoints named "point" plus a three-digit index. It keeps
 * pace with the runner component's speed and trails the rail object, and it detects stalls or
 * falls that end a run. Start records the initial pose. _Start caches scene objects and clears
 * dontUpdate, after which Update moves the camera each frame and starts level-generator coroutines
 * when the current waypoint matches points queued through setReMovablePoint and
 * setRePositionPoint. ChoqueAndReset plays the crash sequence, offers an extra life in a real-time
 * window, then either revives the runner or shows game over. In global score mode CheckMissions
 * polls distance, coins, shoes and jumping to credit active missions.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class CameraRunnerUnl : MonoBehaviour
{
	private bool mMision09complete;
	/// <summary>
	/// Parent of the waypoints; children are found by name ("point" + number_zeros(i, 3)), and its
	/// child count is copied to numPoints.
	/// </summary>
	private Transform points;
	public int numPoints;
	/// <summary>
	/// Index of the waypoint last reached; the camera always heads for currentNumPoint + 1. _Start
	/// sets it to 1.
	/// </summary>
	public int currentNumPoint;
	/// <summary>
	/// In Update this points at the next waypoint, then is normalized and scaled by speed_, so its
	/// length is units per second.
	/// </summary>
	private Vector3 direction_;

	private bool inCurva;
	private bool firstCurva;
	private Vector3 curva;
	private FoxfRunnerUnl foxRunner;

	private Transform rail;
	private Transform collision_Node;
	/// <summary>
	/// Overwritten from foxRunner.speed on every active Update; 3 is used only before _Start runs
	/// and after resetScene.
	/// </summary>
	private float speed_ = 3.0f;
	private float mdistance;
	/// <summary>
	/// Counts consecutive frames in which the camera is more than 1 unit past the collision node
	/// along rail.forward; the push-back grows with it and it drops to 0 once the overshoot ends.
	/// </summary>
	private float choque;
	/// <summary>
	/// Frame counter, not seconds: collision push-back and the far-overshoot crash test are held
	/// off until 60 moving frames have passed after _Start or resetScene.
	/// </summary>
	private float choque_camara;
	private Vector3 last_Position;
	private CharacterController controller;
	/// <summary>
	/// While true, Update only turns the camera and never moves it; ChoqueAndReset sets it at the
	/// start of a crash.
	/// </summary>
	public bool dontMove;
	private Animation mainCamAnim;

	private GameObject crackedScreen;
	private AudioSource crackedScreenSound;
	private AudioSource ouchSound;
	// atropello trakeo con malos
	private AudioSource ouchMalos;
	/// <summary>
	/// Guard for ChoqueAndReset, which Update may start on many frames in a row: only the start
	/// that raises this to 1 runs the sequence, and every later start exits at once until it is set
	/// back to 0.
	/// </summary>
	private int choque_and_reset;

	private GameObject malos;

	/// <summary>
	/// Sum of the lengths of each frame's net camera displacement, including push-back;
	/// CheckMissions turns it into mission progress.
	/// </summary>
	public float distanceRunned;

	public GameObject gameOver;

	/// <summary>
	/// Sets up a 25-slot ring buffer of waypoint numbers. A value of -1 marks an empty slot, and it
	/// never matches because waypoint numbering starts at 1. Update indexes this array, so this
	/// must run before dontUpdate is cleared.
	/// </summary>
	public virtual void allocatePoints()
	{
		mReMovablePoints = new int[25];
		currentReMovablePoint = 0;
		reMovableToCheck = 0;
		mRepositionPoint = -1;
		typeOfTrack = 1;
		for (int i = 0; i < 25; i++) mReMovablePoints[i] = -1;
	}

	/// <summary>
	/// Only one reposition point can be pending; a later call replaces an earlier one that has not
	/// been reached.
	/// </summary>
	public virtual void setRePositionPoint(int mPoint)
	{
		mRepositionPoint = mPoint;
	}

	/// <summary>
	/// Writes at the write cursor and wraps after slot 24. Update reads the slots in the same order
	/// through reMovableToCheck, so queued points must be reached in the order they were added. A
	/// 26th pending point overwrites the oldest one.
	/// </summary>
	public virtual void setReMovablePoint(int mPoint)
	{
		mReMovablePoints[currentReMovablePoint] = mPoint;
		currentReMovablePoint++;
		if (currentReMovablePoint == 25) currentReMovablePoint = 0;
	}
	/// <summary>
	/// Waits for any playing completion animation to finish, then 0.1 s more, before playing it
	/// again. Several missions finishing in the same tick therefore chain their animations instead
	/// of restarting one. mComplete is assigned only in global mode.
	/// </summary>
	public virtual IEnumerator seeCompletedlogo()
	{
		while (mComplete.isPlaying)
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.1f);
		mComplete.Play();
	}
	/// <summary>
	/// Returns the camera to the pose captured in Start and clears crash and extra-life state.
	/// Setting dontUpdate leaves Update idle until _Start runs again, which resets the waypoint
	/// index.
	/// </summary>
	public virtual void resetScene()
	{
		speed_ = 3.0f;
		choque = 0;
		choque_camara = 0;
		dontMove = false;
		choque_and_reset = 0;
		isGlobalMode = false;
		dontUpdate = true;
		extra = 0;
		numPinatas = 0;
		findNext = true;
		GUI_ingame.SetActiveRecursively(true);
		this.transform.position = mInitPos;
		this.transform.rotation = mInitRot;

		// This also stops coroutines from foxRunner and mRandomLevel that were started through
		// this component's StartCoroutine, as well as CheckMissions and any crash sequence.
		StopAllCoroutines();
		GUI_ingame.SetActiveRecursively(true);
	}
	private GameObject GUI_ingame;
	private Vector3 mInitPos;
	private Quaternion mInitRot;

	/// <summary>
	/// Start this instance.
	/// </summary>
	public virtual void Start()
	{
		// Start runs once per scene load. resetScene reuses this pose on every later restart.
		GUI_ingame = GameObject.FindGameObjectWithTag("GUI_ingame");
		this.mInitPos = this.transform.position;
		this.mInitRot = this.transform.rotation;
	}

	/// <summary>
	/// _this the Start instance.
	/// </summary>
	public virtual void _Start()
	{
		// _Start is separate from Start and must be called before Update does anything. dontUpdate
		// is cleared only on its last line, so either early return below leaves the camera idle.
		scoreLU = (ScoreLocalUnl)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ScoreLocalUnl));
		mCoins = (coinsCount)GameObject.FindWithTag("PlusPunt").GetComponent(typeof(coinsCount));
		numPinatas = 0;
		extralife = GameObject.FindWithTag("extralife");
		extralife.gameObject.SetActiveRecursively(false);

		mRandomLevel = (RandomLevel02)GameObject.FindWithTag("generator").GetComponent(typeof(RandomLevel02));



		last_Position = this.transform.position;
		distanceRunned = 0;
		mainCamAnim = (Animation)GameObject.FindWithTag("gameCam").GetComponent(typeof(Animation));
		crackedScreen = GameObject.FindWithTag("CrackedScreen");
		// Hiding the whole hierarchy and then re-enabling only the root object keeps the DieWindow
		// component on the root reachable while its children stay hidden until a crash shows them.
		crackedScreen.SetActiveRecursively(false);
		crackedScreen.active = true;

		crackedScreenSound = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("crashSound").GetComponent(typeof(AudioSource));
		ouchSound = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent(typeof(AudioSource));
		ouchMalos = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent(typeof(AudioSource));
		foxRunner = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
		controller = (CharacterController)GameObject.FindWithTag("FoxCollider").GetComponent(typeof(CharacterController));
		// Without the runner there is no speed source, so setup stops here and dontUpdate stays
		// true.
		if (foxRunner == null) return;
		speed_ = foxRunner.speed;
		rail = GameObject.Find("Rail").transform;
		collision_Node = GameObject.Find("Collision_Node").transform;
		inCurva = false;
		firstCurva = true;

		points = GameObject.Find("PointsToGo").transform;
		if (points == null) return;
		numPoints = points.childCount;
		// For example, number_zeros(1, 3) gives "001", so the camera snaps to "point001" and faces
		// "point002".
		currentNumPoint = 1;
		this.transform.position = points.transform.Find(("point" + number_zeros(currentNumPoint, 3))).position;
		// Placing the rail at the camera start makes the rail-to-camera gap in Update start at 0.
		rail.position = this.transform.position;
		direction_ = (points.transform.Find(("point" + number_zeros(currentNumPoint + 1, 3))).position - (points.transform.Find(("point" + number_zeros(currentNumPoint, 3))).position));
		this.transform.forward = direction_;
		this.transform.forward = direction_;
		malos = GameObject.FindWithTag("MalosP");

		isGlobalMode = false;
		GameObject tmpobj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// The presence of the global score object switches on mission tracking. Stopping
		// CheckMissions by name first prevents a repeated _Start from running two copies.
		if ((bool)(tmpobj))
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)tmpobj.GetComponent(typeof(scoreGlobalUNL));
			mComplete = (Animation)GameObject.FindGameObjectWithTag("MCompleted").GetComponent(typeof(Animation));
			this.StopCoroutine("CheckMissions");
			this.StartCoroutine("CheckMissions");
			// Picks one of two crash sounds with roughly even odds. This happens in both branches,
			// so only mission tracking differs between modes.
			if (Random.value > 0.5f)
			{
				ouchSound = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent(typeof(AudioSource));
			}
			else
			{
				ouchSound = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado2").GetComponent(typeof(AudioSource));
			}
			ouchMalos = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent(typeof(AudioSource));
		}
		else
		{
			if (Random.value > 0.5f)
			{
				ouchSound = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent(typeof(AudioSource));
			}
			else
			{
				ouchSound = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado2").GetComponent(typeof(AudioSource));
			}
			ouchMalos = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent(typeof(AudioSource));
		}
		// Cleared last so that Update never runs with half-initialized references.
		dontUpdate = false;
	}

	/// <summary>
	/// Ring buffer written by setReMovablePoint and consumed by Update. currentReMovablePoint is
	/// the write cursor and reMovableToCheck is the read cursor.
	/// </summary>
	private int[] mReMovablePoints;
	private int currentReMovablePoint;
	private int reMovableToCheck;

	/// <summary>
	/// -1 means no reposition is pending.
	/// </summary>
	private int mRepositionPoint = -1;
	/// <summary>
	/// Cycles through 1, 2, 3 and is passed to mRandomLevel.rePosition.
	/// </summary>
	private int typeOfTrack = 1;

	private RandomLevel02 mRandomLevel;

	private bool isGlobalMode;
	private scoreGlobalUNL globalScoreUNL;

	private Animation mComplete;
	/// <summary>
	/// Gate for Update: true before _Start finishes, after resetScene and after the die window is
	/// shown.
	/// </summary>
	private bool dontUpdate = true;

	private GameObject extralife;
	/// <summary>
	/// ChoqueAndReset treats 1 as the extra life being taken and raises it to 2 once used. A second
	/// crash then finds it non-zero, skips the 3 s wait and goes straight to game over. resetScene
	/// sets it back to 0.
	/// </summary>
	public int extra;

	private coinsCount mCoins;
	private ScoreLocalUnl scoreLU;

	/// <summary>
	/// While this is 1 or more at game over, the pinata sequence runs and ChoqueAndReset waits for
	/// dieWin to clear the count.
	/// </summary>
	public int numPinatas;
	private GameObject mPinata;
	private pinata mPinataScript;
	private GameObject mPinataScriptGO;
	private GameObject mPinataScriptGOnew;
	/// <summary>
	/// Update this instance.
	/// </summary>
	public virtual void Update()
	{
		if (dontUpdate) return;
		// Only the slot at the read cursor is compared, so one queued point is consumed per match.
		// The slot is emptied before the cursor advances, which stops the same waypoint from
		// firing twice.
		if (currentNumPoint == mReMovablePoints[reMovableToCheck])
		{
			mReMovablePoints[reMovableToCheck] = -1;
			reMovableToCheck++;
			if (reMovableToCheck == 25) reMovableToCheck = 0;
			StartCoroutine(mRandomLevel.setMovable());
		}

		// Example: with typeOfTrack at 3, the increment gives 4, which wraps to 1. The speed boost
		// and the reposition both start on the same frame.
		if (currentNumPoint == mRepositionPoint)
		{
			mRepositionPoint = -1;
			typeOfTrack++;
			if (typeOfTrack >= 4) typeOfTrack = 1;
			StartCoroutine(foxRunner.plusFiveSpeed());
			StartCoroutine(mRandomLevel.rePosition(typeOfTrack));
		}

		last_Position = this.transform.position;
		speed_ = foxRunner.speed;

		// The next waypoint is looked up by name once per waypoint rather than on every frame.
		if (findNext)
		{
			nextPosition = (points.transform.Find(("point" + number_zeros(currentNumPoint + 1, 3))).position);
			findNext = false;
		}

		Vector3 currentPosition = this.transform.position;
		float distanceToNextPoint = ((nextPosition - currentPosition).sqrMagnitude);
		direction_ = nextPosition - currentPosition;
		// deltaTime is on both sides and cancels out, so this compares the squared distance with
		// 0.01·speed². In other words, arrival means being within 0.1·speed units. At speed 20 the
		// limit is 4 squared, or 2 units. direction_ was computed before the increment, so this
		// frame still moves toward the point just reached.
		if (distanceToNextPoint * Time.deltaTime < ((0.01f * speed_) * speed_) * Time.deltaTime)
		{
			currentNumPoint++;
			findNext = true;
			firstCurva = true;
			inCurva = false;
		}
		direction_.Normalize();
		direction_ *= speed_;
		// Signed gap along rail.forward between the rail and the camera; it is positive when the
		// rail is ahead.
		float distance = (Vector3.Dot(rail.position, rail.forward) - Vector3.Dot(this.transform.position, rail.forward));
		if (dontMove)
		{
			this.transform.forward = (direction_);
		}
		else
		{
			// The camera speeds up 0.5% when the rail leads by more than 1 unit and slows 1% when
			// it leads by less, which keeps it trailing about 1 unit behind. Exact equality is
			// rare.
			if (distance > 1.0f)
			{
				this.transform.position = this.transform.position + direction_ * 1.005f * Time.deltaTime;
			}
			else if (distance < 1.0f)
			{
				this.transform.position = this.transform.position + direction_ * 0.99f * Time.deltaTime;
			}
			else
			{
				this.transform.position = this.transform.position + direction_ * Time.deltaTime;
			}
			// Negative when the camera has moved past the collision node along the rail direction.
			float collisionDistance = (Vector3.Dot(collision_Node.position, rail.forward) - Vector3.Dot(this.transform.position, rail.forward));

			if (choque_camara < 60)
			{
				choque_camara += 1;
			}
			else if (collisionDistance < -1.0)
			{
				// The pull-back speed is 0.006·choque·speed_. For example, after 10 overshooting
				// frames at speed 20 it is 1.2 units per second, and it grows each frame the
				// overshoot lasts.
				choque += 1;
				this.transform.position = this.transform.position - direction_ * 0.006f * choque * Time.deltaTime;
			}
			else
			{
				choque = 0;
			}
			// This is measured after the push-back, so distanceRunned adds the net movement of the
			// frame.
			Vector3 deltaMovement = this.transform.position - last_Position;
			distanceRunned += deltaMovement.magnitude;
			// Signed forward part of this frame's movement; a negative value means the camera went
			// backward.
			float caca = (Vector3.Dot(deltaMovement, this.transform.forward));

			// A crash starts when the camera is stuck more than 5 units past the collision node
			// after the grace frames, or is moving backward, but only while the collider's speed
			// is under 8 (squared speed under 64).
			if (
			 (
			   (choque_camara >= 60 && collisionDistance < -5) ||
			   caca < 0
			 ) &&
			 (controller.velocity.sqrMagnitude < 64)
			)
			{
				StartCoroutine(ChoqueAndReset());
			}

			// The camera turns only toward directions within 90 degrees of its current facing, so
			// a waypoint already passed cannot flip it around.
			if (Vector3.Dot(this.transform.forward, direction_.normalized) > 0)
			{
				this.transform.forward = (direction_);
			}
			// A fall faster than 50 units per second downward triggers the crash no matter where
			// the camera is.
			if (controller.velocity.y < -50)
				StartCoroutine(ChoqueAndReset());
		}
	}
	/// <summary>
	/// Number_s the zeros.
	/// </summary>
	/// <returns>
	/// The zeros.
	/// </returns>
	/// <param name='number'>
	/// The number.
	/// </param>
	/// <param name='length'>
	/// The length.
	/// </param>
	public virtual string number_zeros(object number, int length)
	{
		// Prepends zeros until the text reaches the given length. For example, (7, 3) gives "007".
		// Longer values are returned unchanged: (1234, 3) gives "1234".
		string s = ("" + number);
		while ((Extensions.get_length(s) < length))
		{
			s = ("0" + s);
		}
		return s;
	}

	public virtual void cepoUnl()
	{
	}


	/// <summary>
	/// Runs the crash: camera animation, a real-time extra-life window, then either revival or game
	/// over with the die window.
	/// </summary>
	public virtual IEnumerator ChoqueAndReset()
	{
		choque_and_reset++;
		if (choque_and_reset > 1) { yield break; }
		// If the camera animation is already busy, the counter is cleared so a later frame can
		// retry.
		if (mainCamAnim.isPlaying) { choque_and_reset = 0; yield break; }
		foxRunner.placaje = true;
		GameObject exclamationGO = GameObject.FindWithTag("excl01");

		if (!dontMove)
		{
			crackedScreenSound.Play();
			// The second sound plays only when the runner has flagged a crash of one of its three
			// kinds.
			if (foxRunner.isChoqueMalo1 || foxRunner.isChoqueMalo2 || foxRunner.isChoqueMalo3) ouchMalos.Play();

			dontMove = true;
			// cameraChoque
			mainCamAnim.Play("cameraChoque");


			while (mainCamAnim.isPlaying)
			{
				yield return null;
			}

			extralife.gameObject.SetActiveRecursively(true);
			yield return null;
			// A near-zero timeScale freezes gameplay, so the 3 s window is timed with
			// realtimeSinceStartup, which ignores scaling. The loop ends after 3 real seconds or
			// as soon as extra becomes non-zero.
			Time.timeScale = 0.000001f;


			float timer1 = Time.realtimeSinceStartup;
			float timer2 = Time.realtimeSinceStartup;
			while ((timer2 - timer1 < 3f && extra == 0))
			{
				yield return null;
				timer2 = Time.realtimeSinceStartup;
			}

			// Normal time returns first, then six frames pass before the outcome is checked.
			Time.timeScale = 1;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			// Revival: the runner's crash flags are cleared, controls are restored and gravity is
			// set to 30.
			if (extra == 1)
			{
				extra = extra + 1;
				extralife.gameObject.SetActiveRecursively(false);
				dontMove = false;
				foxRunner.placaje = false;
				foxRunner.placajeFOV = false;
				foxRunner.extralife = true;
				foxRunner.setUpFantasma();
				foxRunner.isChoqueMalo1 = false;
				foxRunner.isChoqueMalo2 = false;
				foxRunner.isChoqueMalo3 = false;
				foxRunner.gravity = 30;

				// Lifts the collision node back to the rail's height, keeping its x and z, before
				// the runner's controls are re-enabled.
				if (foxRunner.inHueco)
				{
				    float end;
					float start;
					Vector3 finish;
					Vector3 begin;
					
					start = rail.position.y;
					begin = collision_Node.position;
					end = start;
					finish = begin;
					finish.y = end;
					collision_Node.position = finish;
					foxRunner.inHueco = false;
					foxRunner.invalidateControlls = false;
					foxRunner.invalidateSalto = false;
					foxRunner.invalidateAgacho = false;
					foxRunner.invalidateBoost = false;
				}
				StartCoroutine(foxRunner.setDownFantasma());
				// choque_and_reset stays at 1 for these 5 s, so Update cannot start another crash
				// sequence right after a revival.
				yield return new WaitForSeconds(5);
				choque_and_reset = 0;
				yield break;
			}
			((MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI))).inPlayMode = false;
			// The pinata sequence starts only if at least one is counted, and the loop after this
			// waits until dieWin sets the count to 0.
			if (numPinatas >= 1)
			{
				mPinataScript = (pinata)GameObject.Find("pinata").GetComponent(typeof(pinata));
				StartCoroutine(mPinataScript.cStart());
			}
			while (numPinatas >= 1) yield return null;
			((Camera)gameOver.GetComponent(typeof(Camera))).enabled = true;
			// The game-over camera was enabled just above. This waits until something else
			// disables it before the die window is shown.
			yield return null;
			while (((Camera)gameOver.GetComponent(typeof(Camera))).enabled)
			{
				yield return null;
			}
			// Shows the die window and sets dontUpdate, leaving Update idle until _Start runs
			// again.
			extralife.gameObject.SetActiveRecursively(false);
			crackedScreen.SetActiveRecursively(true);
			yield return null;

			Debug.Log("die win customStart");
			((DieWindow)crackedScreen.GetComponent(typeof(DieWindow))).customStart();
			dontUpdate = true;
			while (mainCamAnim.isPlaying)
			{
				yield return null;
			}
		}
		else
		{
			// Reached when the camera was already stopped, so the die window appears straight away
			// without animation or the extra-life offer.
			crackedScreen.SetActiveRecursively(true);
			((DieWindow)crackedScreen.GetComponent(typeof(DieWindow))).customStart();
			dontUpdate = true;
		}

	}
	/// <summary>
	/// Setting the count to 0 releases the pinata wait in ChoqueAndReset.
	/// </summary>
	public virtual void dieWin()
	{
		numPinatas = 0;
	}

	/// <summary>
	/// Slides malos backward along its own forward axis until its local z is at or below -2.2. It
	/// moves at 0.6 units per second, or 2.2 times that while the runner is turbing. It then
	/// deactivates the whole hierarchy and reactivates only the root. If malos is absent, only
	/// invalidateBoost is cleared.
	/// </summary>
	public virtual IEnumerator alejaMalos()
	{
		foxRunner.invalidateBoost = false;
		float speed_malos;
		float turbo = 1;
		speed_malos = 0.6f;
		if ((bool)(malos))
		{
			while (malos.transform.localPosition.z > -2.2f)
			{
				if (foxRunner.turbing) turbo = 2.2f; else turbo = 1;
				malos.transform.position = malos.transform.position + (malos.transform.forward * -1) * Time.deltaTime * speed_malos * turbo;
				yield return null;
			}
			desactivateChilds(malos.transform);
			yield return null;
			malos.transform.gameObject.active = true;
		}
	}

	/// <summary>
	/// Moves malos forward at 0.2 units per second until its local z reaches -0.2.
	/// </summary>
	public virtual IEnumerator acercaMalos()
	{
		while (malos.transform.localPosition.z < -0.2f)
		{
			malos.transform.position = malos.transform.position + (malos.transform.forward) * Time.deltaTime * 0.2f;
			yield return null;
		}
	}

	/// <summary>
	/// Depth-first: children are deactivated before their parent.
	/// </summary>
	public virtual void desactivateChilds(Transform parent)
	{
		Transform child;
		foreach (Transform child_loopVariable in parent)
		{
			child = child_loopVariable;
			if ((bool)(child))
			{
				desactivateChilds(child);
			}
		}
		parent.gameObject.active = false;
	}

	/// <summary>
	/// Picks the active missions whose number matches the monthly slot or one of the three regular
	/// slots, checking slot 1 first. Most picked missions have numCompletado zeroed, so they count
	/// within this run only; 103, 106, 109, 112 and 23 keep their stored progress.
	/// </summary>
	public virtual IEnumerator CheckMissions()
	{
		bool loop00 = true;
		genericMision mission00 = null;
		genericMision mission05 = null;
		genericMision mission12 = null;
		genericMision mission19 = null;
		genericMision mission30 = null;
		genericMision mission101 = null;
		genericMision mission103 = null;
		genericMision mission104 = null;
		genericMision mission106 = null;
		genericMision mission107 = null;
		genericMision mission109 = null;
		genericMision mission110 = null;
		genericMision mission112 = null;
		genericMision mission17 = null;
		genericMision mission18 = null;
		genericMision mission10 = null;
		genericMision mission23 = null;
		genericMision mission26 = null;
		genericMision mission33 = null;
		int active1Num = globalScoreUNL.activeM1.num;
		int active2Num = globalScoreUNL.activeM2.num;
		int active3Num = globalScoreUNL.activeM3.num;
		if (globalScoreUNL.activeMonthly.num == 101 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission101 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 103 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission103 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 104 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission104 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 106 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission106 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 107 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission107 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 109 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission109 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 110 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission110 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 112 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission112 = globalScoreUNL.activeMonthly;
		}
		if (mission101 != null) mission101.numCompletado = 0;
		if (mission104 != null) mission104.numCompletado = 0;
		if (mission107 != null) mission107.numCompletado = 0;
		if (mission110 != null) mission110.numCompletado = 0;
		if (active1Num == 33 && globalScoreUNL.activeM1.estado == 1)
		{
			mission33 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 33 && globalScoreUNL.activeM2.estado == 1)
		{
			mission33 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 33 && globalScoreUNL.activeM3.estado == 1)
		{
			mission33 = globalScoreUNL.activeM3;
		}
		if (mission33 != null) mission33.numCompletado = 0;
		if (active1Num == 26 && globalScoreUNL.activeM1.estado == 1)
		{
			mission26 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 26 && globalScoreUNL.activeM2.estado == 1)
		{
			mission26 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 26 && globalScoreUNL.activeM3.estado == 1)
		{
			mission26 = globalScoreUNL.activeM3;
		}
		if (mission26 != null) mission26.numCompletado = 0;
		if (active1Num == 23 && globalScoreUNL.activeM1.estado == 1)
		{
			mission23 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 23 && globalScoreUNL.activeM2.estado == 1)
		{
			mission23 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 23 && globalScoreUNL.activeM3.estado == 1)
		{
			mission23 = globalScoreUNL.activeM3;
		}
		if (active1Num == 10 && globalScoreUNL.activeM1.estado == 1)
		{
			mission10 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 10 && globalScoreUNL.activeM2.estado == 1)
		{
			mission10 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 10 && globalScoreUNL.activeM3.estado == 1)
		{
			mission10 = globalScoreUNL.activeM3;
		}
		if (mission10 != null) mission10.numCompletado = 0;
		if (active1Num == 17 && globalScoreUNL.activeM1.estado == 1)
		{
			mission17 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 17 && globalScoreUNL.activeM2.estado == 1)
		{
			mission17 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 17 && globalScoreUNL.activeM3.estado == 1)
		{
			mission17 = globalScoreUNL.activeM3;
		}
		if (mission17 != null) mission17.numCompletado = 0;
		if (active1Num == 18 && globalScoreUNL.activeM1.estado == 1)
		{
			mission18 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 18 && globalScoreUNL.activeM2.estado == 1)
		{
			mission18 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 18 && globalScoreUNL.activeM3.estado == 1)
		{
			mission18 = globalScoreUNL.activeM3;
		}
		if (mission18 != null) mission18.numCompletado = 0;
		if (active1Num == 0 && globalScoreUNL.activeM1.estado == 1)
		{
			mission00 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 0 && globalScoreUNL.activeM2.estado == 1)
		{
			mission00 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 0 && globalScoreUNL.activeM3.estado == 1)
		{
			mission00 = globalScoreUNL.activeM3;
		}
		if (mission00 != null) mission00.numCompletado = 0;
		if (active1Num == 5 && globalScoreUNL.activeM1.estado == 1)
		{
			mission05 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 5 && globalScoreUNL.activeM2.estado == 1)
		{
			mission05 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 5 && globalScoreUNL.activeM3.estado == 1)
		{
			mission05 = globalScoreUNL.activeM3;
		}
		if (mission05 != null) mission05.numCompletado = 0;
		if (active1Num == 12 && globalScoreUNL.activeM1.estado == 1)
		{
			mission12 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 12 && globalScoreUNL.activeM2.estado == 1)
		{
			mission12 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 12 && globalScoreUNL.activeM3.estado == 1)
		{
			mission12 = globalScoreUNL.activeM3;
		}
		if (mission12 != null) mission12.numCompletado = 0;
		if (active1Num == 19 && globalScoreUNL.activeM1.estado == 1)
		{
			mission19 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 19 && globalScoreUNL.activeM2.estado == 1)
		{
			mission19 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 19 && globalScoreUNL.activeM3.estado == 1)
		{
			mission19 = globalScoreUNL.activeM3;
		}
		if (mission19 != null) mission19.numCompletado = 0;
		if (active1Num == 30 && globalScoreUNL.activeM1.estado == 1)
		{
			mission30 = globalScoreUNL.activeM1;
		}
		else if (active2Num == 30 && globalScoreUNL.activeM2.estado == 1)
		{
			mission30 = globalScoreUNL.activeM2;
		}
		else if (active3Num == 30 && globalScoreUNL.activeM3.estado == 1)
		{
			mission30 = globalScoreUNL.activeM3;
		}
		if (mission30 != null) mission30.numCompletado = 0;
		// Baselines for the deltas in each tick; every tick moves them to the current values.
		int lastDistance = (int)distanceRunned;
		int plusDistance = 0;
		int plusDistanceWithoutCoins = 0;
		int lastCoins = mCoins.coins;
		int plusDistanceWithoutShoes = 0;
		int lastShoes = scoreLU.shoes;
		int plusDistanceWithoutJump = 0;
		int mCount = 0;
		// Waits four frames before the first tick.
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		while (loop00)
		{
			// Both values are truncated to int. For example, with a baseline of 120 (from 120.9)
			// and a current distance of 131.4, the tick adds 11.
			plusDistance = (int)(distanceRunned - lastDistance);
			plusDistanceWithoutCoins = (int)(distanceRunned - lastDistance);
			plusDistanceWithoutShoes = (int)(distanceRunned - lastDistance);
			plusDistanceWithoutJump = (int)(distanceRunned - lastDistance);
			// Any change in coins, shoes or jumping during the tick zeroes that tick's matching
			// delta.
			if (lastCoins != mCoins.coins) plusDistanceWithoutCoins = 0;
			if (lastShoes != scoreLU.shoes) plusDistanceWithoutShoes = 0;
			if (foxRunner.saltando) plusDistanceWithoutJump = 0;
			if (mission101 != null)
			{
				mission101.numCompletado = mission101.numCompletado + plusDistance;
				if (mission101.numCompletado >= 5000)
				{
					globalScoreUNL.finishMonthlyMission(mission101);
					StartCoroutine(seeCompletedlogo());
					mission101 = null;
				}
			}
			if (mission103 != null)
			{
				mission103.numCompletado = mission103.numCompletado + plusDistance;
				if (mission103.numCompletado >= 50000)
				{
					globalScoreUNL.finishMonthlyMission(mission103);
					StartCoroutine(seeCompletedlogo());
					mission103 = null;
				}
			}
			if (mission104 != null)
			{
				mission104.numCompletado = mission104.numCompletado + plusDistance;
				if (mission104.numCompletado >= 6000)
				{
					globalScoreUNL.finishMonthlyMission(mission104);
					StartCoroutine(seeCompletedlogo());
					mission104 = null;
				}
			}
			if (mission106 != null)
			{
				mission106.numCompletado = mission106.numCompletado + plusDistance;
				if (mission106.numCompletado >= 75000)
				{
					globalScoreUNL.finishMonthlyMission(mission106);
					StartCoroutine(seeCompletedlogo());
					mission106 = null;
				}
			}
			if (mission107 != null)
			{
				mission107.numCompletado = mission107.numCompletado + plusDistance;
				if (mission107.numCompletado >= 5500)
				{
					globalScoreUNL.finishMonthlyMission(mission107);
					StartCoroutine(seeCompletedlogo());
					mission107 = null;
				}
			}
			if (mission109 != null)
			{
				mission109.numCompletado = mission109.numCompletado + plusDistance;
				if (mission109.numCompletado >= 90000)
				{
					globalScoreUNL.finishMonthlyMission(mission109);
					StartCoroutine(seeCompletedlogo());
					mission109 = null;
				}
			}
			if (mission110 != null)
			{
				mission110.numCompletado = mission110.numCompletado + plusDistance;
				if (mission110.numCompletado >= 6500)
				{
					globalScoreUNL.finishMonthlyMission(mission110);
					StartCoroutine(seeCompletedlogo());
					mission110 = null;
				}
			}
			if (mission112 != null)
			{
				mission112.numCompletado = mission112.numCompletado + plusDistance;
				if (mission112.numCompletado >= 120000)
				{
					globalScoreUNL.finishMonthlyMission(mission112);
					StartCoroutine(seeCompletedlogo());
					mission112 = null;
				}
			}
			if (mission33 != null)
			{
				// These count only while the selected character or bike matches, but the threshold
				// is checked every tick.
				if (globalScoreUNL.selectedCharacter == 2) mission33.numCompletado = mission33.numCompletado + plusDistance;
				if (mission33.numCompletado >= 7500)
				{
					globalScoreUNL.finishMission(mission33);
					StartCoroutine(seeCompletedlogo());
					mission33 = null;
				}
			}
			if (mission26 != null)
			{
				if (globalScoreUNL.selectedCharacter == 3) mission26.numCompletado = mission26.numCompletado + plusDistance;
				if (mission26.numCompletado >= 4000)
				{
					globalScoreUNL.finishMission(mission26);
					StartCoroutine(seeCompletedlogo());
					mission26 = null;
				}
			}
			if (mission23 != null)
			{
				if (globalScoreUNL.selectedBike == 4) mission23.numCompletado = mission23.numCompletado + plusDistance;
				if (mission23.numCompletado >= 5000)
				{
					globalScoreUNL.finishMission(mission23);
					StartCoroutine(seeCompletedlogo());
					mission23 = null;
				}
			}
			if (mission10 != null)
			{
				// Completes on the first tick in which usedRocket is true.
				if (globalScoreUNL.usedRocket) mission10.numCompletado = 1;
				if (mission10.numCompletado >= 1)
				{
					globalScoreUNL.finishMission(mission10);
					StartCoroutine(seeCompletedlogo());
					mission10 = null;
				}
			}
			if (mission18 != null)
			{
				// Streak missions: a tick with a zero delta resets progress to 0, so it must be
				// covered without jumping (or, for mission17, without a coin change). A tick with
				// no movement resets it too.
				if (plusDistanceWithoutJump == 0) mission18.numCompletado = 0;
				else mission18.numCompletado = mission18.numCompletado + plusDistanceWithoutJump;
				if (mission18.numCompletado >= 850)
				{
					globalScoreUNL.finishMission(mission18);
					StartCoroutine(seeCompletedlogo());
					mission18 = null;
				}
			}
			if (mission17 != null)
			{
				if (plusDistanceWithoutCoins == 0) mission17.numCompletado = 0;
				else mission17.numCompletado = mission17.numCompletado + plusDistanceWithoutCoins;
				if (mission17.numCompletado >= 900)
				{
					globalScoreUNL.finishMission(mission17);
					StartCoroutine(seeCompletedlogo());
					mission17 = null;
				}
			}
			if (mission00 != null)
			{
				mission00.numCompletado = mission00.numCompletado + plusDistance;
				if (mission00.numCompletado >= 500)
				{
					globalScoreUNL.finishMission(mission00);
					StartCoroutine(seeCompletedlogo());
					mission00 = null;
				}
			}
			if (mission05 != null)
			{
				mission05.numCompletado = mission05.numCompletado + plusDistance;
				if (mission05.numCompletado >= 1500)
				{
					globalScoreUNL.finishMission(mission05);
					StartCoroutine(seeCompletedlogo());
					mission05 = null;
				}
			}
			if (mission12 != null)
			{
				mission12.numCompletado = mission12.numCompletado + plusDistance;
				if (mission12.numCompletado >= 3000)
				{
					globalScoreUNL.finishMission(mission12);
					StartCoroutine(seeCompletedlogo());
					mission12 = null;
				}
			}
			if (mission19 != null)
			{
				mission19.numCompletado = mission19.numCompletado + plusDistance;
				if (mission19.numCompletado >= 5000)
				{
					globalScoreUNL.finishMission(mission19);
					StartCoroutine(seeCompletedlogo());
					mission19 = null;
				}
			}
			if (mission30 != null)
			{
				mission30.numCompletado = mission30.numCompletado + plusDistance;
				if (mission30.numCompletado >= 8000)
				{
					globalScoreUNL.finishMission(mission30);
					StartCoroutine(seeCompletedlogo());
					mission30 = null;
				}
			}
			lastDistance = (int)distanceRunned;
			lastCoins = mCoins.coins;
			lastShoes = scoreLU.shoes;
			// WaitForSeconds uses scaled time, so at the crash's 0.000001 timeScale one second
			// would last about a million real seconds. The loop polls every frame instead until
			// normal time returns.
			if (Time.timeScale == 1)	yield return new WaitForSeconds(1);
			else						yield return null;
		}
	}

	/// <summary>
	/// True at first so that the first active Update looks up the next waypoint.
	/// </summary>
	private bool findNext = true;
	private Vector3 nextPosition;

	/// <summary>
	/// Main this instance.
	/// </summary>
	public virtual void Main(){}
}
