/*
 * Runs the end-of-run screen. customStart formats the run's distance and coins, updates per-world
 * records in the shared scoreGlobalUNL object, switches to the 2D GUI camera and starts the
 * mUpdateMouse coroutine, which reads the screen's buttons each frame. customStart and the
 * coroutine rely on the cameras and components that Start looks up by tag. The coroutine pauses
 * while focus is non-zero or while the gallery or store camera is on, so those screens get the
 * input. The run, menu and Escape paths end it through MenuGUI.resetScene, and the other public
 * methods are login, post and share callbacks that set flags or grant coins.
 */
using Boo.Lang;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DieWindow : MonoBehaviour
{
	/// <summary>
	/// Login and reauth outcomes. The matching Request flags are set true on every reply, success
	/// or failure, so each pair tells whether a reply came and how it went.
	/// </summary>
	private bool facebookLoginReady;
	
	private bool facebookReauthReady;
	
	private bool faceRequest;
	
	private bool faceRequest2;
	
	private string faceUser;
	
	private bool twitterLoginReady;
	
	private bool twitterRequest;
	
	private float coinsPos;
	
	private UnityEngine.Animation anim;
	
	public bool isDie;
	
	private UnityEngine.GameObject abyObject;
	
	private RandomLevel02 randLevel;
	
	private ColocaPowerUP colocaPU;
	
	public UnityEngine.Collider runButtonCollider;
	
	public UnityEngine.Collider menuButtonCollider;
	
	public UnityEngine.Collider storeButtonCollider;
	
	public UnityEngine.Collider storeButtonCollider2;
	
	public UnityEngine.Collider galeryCollider;
	
	public UnityEngine.Collider gameCenterCollider;
	
	public UnityEngine.Collider facebookCollider;
	
	public UnityEngine.Collider twitterCollider;
	
	private CameraRunnerUnl camRunner;
	
	private int distance;
	
	private bool newRecord;
	
	public UILabel distText;
	
	private coinsCount coinsC;
	
	private int coins;
	
	public UILabel coinsText;
	
	public UILabel coinsTotal;
	
	private bool isGlobalMode;
	
	private scoreGlobalUNL globalScoreUNL;
	
	private bool isMobile;
	
	/// <summary>
	/// Input gate for mUpdateMouse: any non-zero value makes the coroutine wait. showGameCenter
	/// sets it to 10, and setFocus puts it back to 0.
	/// </summary>
	public int focus;
	
	public UnityEngine.Camera playCamera;
	
	public UnityEngine.GameObject highScore;
	
	public UnityEngine.GameObject leaderGO;
	
	public LeaderBoardDieWin leader;
	
	private int mult;
	
	public UnityEngine.GameObject pauseButton;
	
	public pauseMenuUNL pauseScript;
	
	public UnityEngine.AudioSource clickSound;
	
	private UnityEngine.Camera cam2d;
	
	private UnityEngine.Camera storeCam;
	
	private UnityEngine.Camera galeryCam;
	
	private bool isStoreAvalible;
	
	public UnityEngine.AudioSource bigRegardS;
	
	public UnityEngine.Animation loading;
	
	private bool isCKJ;
	
	private UnityEngine.Font CKJFont;
	
	public UnityEngine.GameObject popUp;
	
	private bool onceTwitter;
	
	/// <summary>
	/// Shared by the three Facebook reward paths, so whichever completes first grants its coins and
	/// the others grant none until customStart clears it.
	/// </summary>
	private bool onceFacebook;
	
	public DieWindow()
	{
		this.mult = 1;
	}
	
	public virtual void OnEnable()
	{
	}
	
	public virtual void OnDisable()
	{
	}
	
	/// <summary>
	/// twitterRequest marks that a reply arrived, and twitterLoginReady records whether it
	/// succeeded.
	/// </summary>
	public virtual void loginDidSucceedEvent(string username)
	{
		this.twitterLoginReady = true;
		this.twitterRequest = true;
		UnityEngine.Debug.Log("twitter ready");
	}
	
	public virtual void loginDidFailEvent(string error)
	{
		this.twitterRequest = true;
		this.twitterLoginReady = false;
	}
	
	public virtual void requestSucceededEvent(object response)
	{
		UnityEngine.Debug.Log("twitter success");
	}
	
	public virtual void requestFailedEvent(string error)
	{
		UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("twitter no success ", error));
	}
	
	public virtual void twitterInitializedEvent()
	{
	}
	
	public virtual void facebookLogin()
	{
		this.facebookLoginReady = true;
		UnityEngine.Debug.Log("face login");
		this.faceRequest = true;
	}
	
	public virtual void facebookLoginFailed(string error)
	{
		this.facebookLoginReady = false;
		this.faceRequest = true;
		UnityEngine.Debug.Log(error);
	}
	
	public virtual void facebookReath()
	{
		this.facebookReauthReady = true;
		UnityEngine.Debug.Log("face reath");
		this.faceRequest2 = true;
		UnityEngine.Debug.Log("reath success");
	}
	
	public virtual void facebookReathFail(string error)
	{
		this.facebookReauthReady = false;
		this.faceRequest2 = true;
		UnityEngine.Debug.Log(error);
	}
	
	public virtual void postScoreFinish(bool didSucceed)
	{
		UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("score post suceeded? ", didSucceed));
		this.faceRequest = true;
	}
	
	/// <summary>
	/// Adds 200 coins to the shared total only if no Facebook reward was given since the last
	/// customStart.
	/// </summary>
	public virtual System.Collections.IEnumerator faceDialog()
	{
		UnityEngine.Debug.Log("face dialog end");
		if (!this.onceFacebook)
		{
			this.globalScoreUNL.totalCoins = this.globalScoreUNL.totalCoins + 200;
			this.onceFacebook = true;
			UnityEngine.Debug.Log("facebook reward");
			yield return new UnityEngine.WaitForSeconds(0.1f);
		}
	}
	
	public virtual System.Collections.IEnumerator faceComposerSucces(bool success)
	{
		UnityEngine.Debug.Log("face composer end");
		// Only a successful post earns the 200 coins, and only once per customStart, but the
		// loading renderer is hidden on every outcome.
		if (success && !this.onceFacebook)
		{
			this.globalScoreUNL.totalCoins = this.globalScoreUNL.totalCoins + 200;
			this.onceFacebook = true;
			UnityEngine.Debug.Log("facebook reward");
			yield return new UnityEngine.WaitForSeconds(0.1f);
		}
		((UnityEngine.Component)this.loading.transform).renderer.enabled = false;
	}
	
	public virtual void twitterLogin()
	{
		this.twitterLoginReady = true;
		this.twitterRequest = true;
		UnityEngine.Debug.Log("twitter ready");
	}
	
	public virtual void twitterLoginFailed(string error)
	{
		this.twitterRequest = true;
		this.twitterLoginReady = false;
	}
	
	public virtual void twitterPost()
	{
		UnityEngine.Debug.Log("twitter post");
	}
	
	public virtual void twitterPostFailed()
	{
		UnityEngine.Debug.Log("twitter post fail");
		this.twitterRequest = true;
	}
	
	public virtual void twitterShit(bool succes)
	{
	}
	
	public virtual void reFacebook()
	{
	}
	
	/// <summary>
	/// Caches references by tag. storeCam, galeriCam, PlusPunt and ScoreGlobalUNL are checked
	/// before use, but gameCam, clickSound, GUICam, generator and RailCam are dereferenced
	/// directly, so each of those must exist.
	/// </summary>
	public virtual void Start()
	{
		float factor;
		factor = 1.500000f;
		float w;
		w = UnityEngine.Screen.width;
		float h;
		h = UnityEngine.Screen.height;
		factor = h / w;
		this.playCamera = (UnityEngine.Camera)UnityEngine.GameObject.FindWithTag("gameCam").GetComponent(typeof(UnityEngine.Camera));
		this.clickSound = (UnityEngine.AudioSource)UnityEngine.GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(UnityEngine.AudioSource));
		this.leaderGO.SetActiveRecursively(false);
		if ((bool)(UnityEngine.Object)UnityEngine.GameObject.FindWithTag("storeCam"))
		{
			this.isStoreAvalible = true;
			this.storeCam = (UnityEngine.Camera)UnityEngine.GameObject.FindWithTag("storeCam").GetComponent(typeof(UnityEngine.Camera));
		}
		if ((bool)(UnityEngine.Object)UnityEngine.GameObject.FindWithTag("galeriCam"))
		{
			this.galeryCam = (UnityEngine.Camera)UnityEngine.GameObject.FindWithTag("galeriCam").GetComponent(typeof(UnityEngine.Camera));
		}
		this.cam2d = (UnityEngine.Camera)UnityEngine.GameObject.FindWithTag("GUICam").GetComponent(typeof(UnityEngine.Camera));
		this.isMobile = false;
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
		{
			this.isMobile = true;
		}
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			this.isMobile = true;
		}
		this.mult = 1;
		UnityEngine.GameObject globalGO;
		globalGO = UnityEngine.GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// Global mode is on only when a ScoreGlobalUNL-tagged object is present, and customStart's
		// counters, records and saving all depend on it.
		if ((bool)(UnityEngine.Object)globalGO)
		{
			this.isGlobalMode = true;
			this.globalScoreUNL = (scoreGlobalUNL)globalGO.GetComponent(typeof(scoreGlobalUNL));
			if (this.globalScoreUNL.doubleCoin == 2)
			{
				this.mult = 1;
			}
			else
			{
				this.mult = 1;
			}
		}
		this.abyObject = UnityEngine.GameObject.FindWithTag("AbyUNL");
		this.randLevel = (RandomLevel02)UnityEngine.GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(RandomLevel02));
		this.colocaPU = (ColocaPowerUP)UnityEngine.GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
		this.camRunner = (CameraRunnerUnl)((UnityEngine.Component)UnityEngine.GameObject.FindGameObjectWithTag("RailCam").transform).GetComponent(typeof(CameraRunnerUnl));
		UnityEngine.GameObject PlusPunt;
		PlusPunt = UnityEngine.GameObject.FindWithTag("PlusPunt");
		if ((bool)(UnityEngine.Object)PlusPunt)
		{
			this.coinsC = (coinsCount)((UnityEngine.Component)PlusPunt.transform).GetComponent(typeof(coinsCount));
		}
	}
	
	public virtual void customStart()
	{
		// Clears the share-reward guards so this result screen can grant them again.
		this.onceTwitter = false;
		this.onceFacebook = false;
		UnityEngine.Debug.Log("custom start a false");
		this.highScore.SetActiveRecursively(false);
		((UnityEngine.Component)this.loading.transform).renderer.enabled = false;
		if (this.isGlobalMode)
		{
			this.globalScoreUNL.numRaces = this.globalScoreUNL.numRaces + 1;
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("custom start a false chartboost ", this.globalScoreUNL.numRaces));
			// Interstitial pacing: numRaces goes from 0 to 1 on one run and caches an ad, then
			// from 1 to 2 on the next run, which shows the ad and resets the count to 0, so an ad
			// appears every second run.
			if (this.globalScoreUNL.numRaces == 1)
			{
				androidCBBinding.cacheInterstitial();
				UnityEngine.Debug.Log("Cache unity chart");
			}
			if (this.globalScoreUNL.numRaces >= 2)
			{
				androidCBBinding.showInterstitial();
				this.globalScoreUNL.numRaces = 0;
				UnityEngine.Debug.Log("Show unity chartBoost");
			}
		}
		this.leaderGO.SetActiveRecursively(false);
		this.isDie = false;
		// The int cast truncates distanceRunned toward zero.
		this.distance = (int)this.camRunner.distanceRunned;
		string distanceS;
		distanceS = this.distance.ToString();
		this.pauseButton.SetActiveRecursively(false);
		this.pauseScript.desActivatePause();
		// Shows the distance as thousands with three decimals: 7 becomes 0.007, 42 becomes 0.042,
		// 512 becomes 0.512 and 1234 becomes 1.234. Every padding step yields five characters, so
		// no later check matches again, and five or more digits stay unchanged.
		if (distanceS.Length == 1)
		{
			distanceS = "0.00" + distanceS;
		}
		if (distanceS.Length == 2)
		{
			distanceS = "0.0" + distanceS;
		}
		if (distanceS.Length == 3)
		{
			distanceS = "0." + distanceS;
		}
		if (distanceS.Length == 4)
		{
			distanceS = distanceS.Insert(1, ".");
		}
		this.distText.text = distanceS;
		this.coins = this.coinsC.coins;
		string coinsS;
		coinsS = this.coins.ToString();
		// Pads coins to four digits, so 7 gives 0007 and 45 gives 0045; four or more digits are
		// shown as they are.
		if (coinsS.Length == 1)
		{
			coinsS = "000" + coinsS;
		}
		if (coinsS.Length == 2)
		{
			coinsS = "00" + coinsS;
		}
		if (coinsS.Length == 3)
		{
			coinsS = "0" + coinsS;
		}
		this.coinsText.text = coinsS;
		if (this.isGlobalMode)
		{
			this.globalScoreUNL.numRuns = this.globalScoreUNL.numRuns + 1;
			this.newRecord = false;
			// Only the record for the world in mundoToLoad (1 to 3) is compared, and a tie does
			// not count as a new record.
			if (this.globalScoreUNL.mundoToLoad == 1 && this.distance > this.globalScoreUNL.maxDistance01)
			{
				this.globalScoreUNL.maxDistance01 = this.distance;
				this.newRecord = true;
			}
			if (this.globalScoreUNL.mundoToLoad == 2 && this.distance > this.globalScoreUNL.maxDistance02)
			{
				this.globalScoreUNL.maxDistance02 = this.distance;
				this.newRecord = true;
			}
			if (this.globalScoreUNL.mundoToLoad == 3 && this.distance > this.globalScoreUNL.maxDistance03)
			{
				this.globalScoreUNL.maxDistance03 = this.distance;
				this.newRecord = true;
			}
			((UnityEngine.Behaviour)this.playCamera).enabled = false;
			if (this.newRecord)
			{
				this.highScore.SetActiveRecursively(true);
			}
			// Saves the run count and records. dieWin marks the result screen as open in shared
			// state, and each path that ends mUpdateMouse sets it back to false.
			this.globalScoreUNL.writeToDisk();
			this.globalScoreUNL.dieWin = true;
		}
		if ((bool)(UnityEngine.Object)this.galeryCam)
		{
			((UnityEngine.Behaviour)this.galeryCam).enabled = false;
		}
		((UnityEngine.Behaviour)this.cam2d).enabled = true;
		((MonoBehaviour)this).StartCoroutine(this.mUpdateMouse());
		this.isDie = true;
	}
	
	/// <summary>
	/// Each pass first waits, one frame at a time, until focus is 0, the gallery and store cameras
	/// are off and cam2d is on. The checks run in that order, so closing the store or gallery
	/// returns control here before any input is read.
	/// </summary>
	public virtual System.Collections.IEnumerator mUpdateMouse()
	{
		UnityEngine.Ray ray;
		ray = default(UnityEngine.Ray);
		bool loop;
		loop = true;
		bool runButton;
		runButton = false;
		while (loop)
		{
			while (!(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.focus, 0)))
			{
				yield return null;
			}
			if ((bool)(UnityEngine.Object)this.galeryCam && ((UnityEngine.Behaviour)this.galeryCam).enabled)
			{
				while (((UnityEngine.Behaviour)this.galeryCam).enabled)
				{
					yield return null;
				}
			}
			if ((bool)(UnityEngine.Object)this.storeCam && ((UnityEngine.Behaviour)this.storeCam).enabled)
			{
				while (((UnityEngine.Behaviour)this.storeCam).enabled)
				{
					yield return null;
				}
			}
			while (!((UnityEngine.Behaviour)this.cam2d).enabled)
			{
				yield return null;
			}
			UnityEngine.RaycastHit hit;
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				ray = this.cam2d.ScreenPointToRay(UnityEngine.Input.mousePosition);
				hit = default(UnityEngine.RaycastHit);
				// runButton only records whether a press started on the run button; the run action
				// itself fires on release below.
				if (this.runButtonCollider.Raycast(ray, out hit, 100))
				{
					runButton = true;
				}
				else
				{
					runButton = false;
				}
				if (this.facebookCollider.Raycast(ray, out hit, 100))
				{
				}
				if (this.twitterCollider.Raycast(ray, out hit, 100))
				{
					UnityEngine.Debug.Log("twitter");
					this.clickSound.Play();
				}
			}
			// Escape leaves the screen like the menu button does: it shows the loading animation,
			// sets timeScale back to 1 and waits for the click sound to finish before calling
			// resetScene(false).
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
			{
				// Clearing loop only ends the while at its next test, so the mouse-up checks below
				// still run in this pass.
				loop = false;
				((UnityEngine.Component)this.loading.transform).renderer.enabled = true;
				this.loading["zapatilla_conductor"].speed = 1;
				this.loading.Play("zapatilla_conductor");
				UnityEngine.Time.timeScale = 1;
				this.clickSound.Play();
				while (this.clickSound.isPlaying)
				{
					yield return null;
				}
				this.globalScoreUNL.dieWin = false;
				UnityEngine.Component menuGUI;
				// A GUI_menu-tagged object must exist. MenuGUI is fetched again through the found
				// component's gameObject before resetScene is called.
				menuGUI = (UnityEngine.Component)((UnityEngine.Component)UnityEngine.GameObject.FindGameObjectWithTag("GUI_menu").transform).GetComponent(typeof(MenuGUI));
				if ((bool)(UnityEngine.Object)menuGUI)
				{
					((MenuGUI)menuGUI.gameObject.GetComponent(typeof(MenuGUI))).resetScene(false);
				}
			}
			// Buttons act on release. One ray can hit several colliders, and each hit runs its
			// action in the order below.
			if (UnityEngine.Input.GetMouseButtonUp(0))
			{
				UnityEngine.Ray ray2;
				ray2 = this.cam2d.ScreenPointToRay(UnityEngine.Input.mousePosition);
				UnityEngine.RaycastHit hit2;
				hit2 = default(UnityEngine.RaycastHit);
				// Run restarts the game through resetScene(true), while menu and Escape call
				// resetScene(false).
				if (this.runButtonCollider.Raycast(ray2, out hit2, 100))
				{
					((UnityEngine.Component)this.loading.transform).renderer.enabled = true;
					this.loading["zapatilla_conductor"].speed = 1;
					this.loading.Play("zapatilla_conductor");
					loop = false;
					UnityEngine.Time.timeScale = 1;
					this.clickSound.Play();
					while (this.clickSound.isPlaying)
					{
						yield return null;
					}
					this.globalScoreUNL.dieWin = false;
					UnityEngine.Component menuGUI2;
					menuGUI2 = (UnityEngine.Component)((UnityEngine.Component)UnityEngine.GameObject.FindGameObjectWithTag("GUI_menu").transform).GetComponent(typeof(MenuGUI));
					if ((bool)(UnityEngine.Object)menuGUI2)
					{
						((MenuGUI)menuGUI2.gameObject.GetComponent(typeof(MenuGUI))).resetScene(true);
					}
				}
				if (this.menuButtonCollider.Raycast(ray2, out hit2, 100))
				{
					loop = false;
					((UnityEngine.Component)this.loading.transform).renderer.enabled = true;
					this.loading["zapatilla_conductor"].speed = 1;
					this.loading.Play("zapatilla_conductor");
					UnityEngine.Time.timeScale = 1;
					this.clickSound.Play();
					while (this.clickSound.isPlaying)
					{
						yield return null;
					}
					this.globalScoreUNL.dieWin = false;
					UnityEngine.Component menuGUI3;
					menuGUI3 = (UnityEngine.Component)((UnityEngine.Component)UnityEngine.GameObject.FindGameObjectWithTag("GUI_menu").transform).GetComponent(typeof(MenuGUI));
					if ((bool)(UnityEngine.Object)menuGUI3)
					{
						((MenuGUI)menuGUI3.gameObject.GetComponent(typeof(MenuGUI))).resetScene(false);
					}
				}
				// The store, popup store and gallery coroutines enable their camera two frames
				// later, and the next pass then waits at the camera checks above until that camera
				// is turned off.
				if (this.storeButtonCollider.Raycast(ray2, out hit2, 100))
				{
					((MonoBehaviour)this).StartCoroutine(this.showShop());
				}
				if (this.storeButtonCollider2.Raycast(ray2, out hit2, 100))
				{
					((MonoBehaviour)this).StartCoroutine(this.showShopAsPopUp());
				}
				if (this.galeryCollider.Raycast(ray2, out hit2, 100))
				{
					((MonoBehaviour)this).StartCoroutine(this.showGalery());
				}
				// showGameCenter sets focus to 10, so the following passes wait until something
				// such as setFocus sets it back to 0.
				if (this.gameCenterCollider.Raycast(ray2, out hit2, 100))
				{
					this.showGameCenter();
				}
			}
			yield return null;
		}
	}
	
	public virtual void Update()
	{
	}
	
	/// <summary>
	/// Does nothing when no storeCam-tagged object exists. Otherwise it looks the camera up again
	/// after one frame and enables it a frame later, which makes mUpdateMouse wait while the camera
	/// stays enabled.
	/// </summary>
	public virtual System.Collections.IEnumerator showShop()
	{
		if ((bool)(UnityEngine.Object)UnityEngine.GameObject.FindWithTag("storeCam"))
		{
			yield return null;
			this.storeCam = (UnityEngine.Camera)UnityEngine.GameObject.FindWithTag("storeCam").GetComponent(typeof(UnityEngine.Camera));
			yield return null;
			((UnityEngine.Behaviour)this.storeCam).enabled = true;
			this.clickSound.Play();
		}
	}
	
	/// <summary>
	/// Works like showShop, but first sets openAsPopUp on the storeUnlimited component next to the
	/// camera, which must exist.
	/// </summary>
	public virtual System.Collections.IEnumerator showShopAsPopUp()
	{
		if ((bool)(UnityEngine.Object)UnityEngine.GameObject.FindWithTag("storeCam"))
		{
			yield return null;
			this.storeCam = (UnityEngine.Camera)UnityEngine.GameObject.FindWithTag("storeCam").GetComponent(typeof(UnityEngine.Camera));
			yield return null;
			((storeUnlimited)((UnityEngine.Component)this.storeCam).gameObject.GetComponent(typeof(storeUnlimited))).openAsPopUp = true;
			((UnityEngine.Behaviour)this.storeCam).enabled = true;
			this.clickSound.Play();
		}
	}
	
	public virtual System.Collections.IEnumerator showGalery()
	{
		if ((bool)(UnityEngine.Object)UnityEngine.GameObject.FindWithTag("galeriCam"))
		{
			yield return null;
			this.galeryCam = (UnityEngine.Camera)UnityEngine.GameObject.FindWithTag("galeriCam").GetComponent(typeof(UnityEngine.Camera));
			yield return null;
			((UnityEngine.Behaviour)this.galeryCam).enabled = true;
			this.clickSound.Play();
		}
	}
	
	/// <summary>
	/// focus = 10 pauses mUpdateMouse's input handling while the leaderboard object is shown.
	/// </summary>
	public virtual void showGameCenter()
	{
		this.focus = 10;
		this.leaderGO.SetActiveRecursively(true);
		this.leader.selectCenter();
	}
	
	public virtual void shareFacebook()
	{
	}
	
	/// <summary>
	/// A null error means the post worked: 20 coins are added once per customStart and bigRegardS
	/// plays. faceRequest is set on both outcomes.
	/// </summary>
	public virtual void postFacebookCompletion(string error, object result)
	{
		if (error != null)
		{
			UnityEngine.Debug.Log(error);
		}
		else
		{
			UnityEngine.Debug.Log("ok postMessage");
			if (!this.onceFacebook)
			{
				this.globalScoreUNL.totalCoins = this.globalScoreUNL.totalCoins + 20;
				this.onceFacebook = true;
				UnityEngine.Debug.Log("facebook reward");
				this.bigRegardS.Play();
			}
		}
		this.faceRequest = true;
	}
	
	public virtual void shareTwitter()
	{
	}
	
	/// <summary>
	/// Gives input back to mUpdateMouse 0.1 s after this coroutine starts.
	/// </summary>
	public virtual System.Collections.IEnumerator setFocus()
	{
		yield return new UnityEngine.WaitForSeconds(0.1f);
		this.focus = 0;
	}
}
