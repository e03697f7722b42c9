/*
 * Drives a world-selection screen where four panels (bosque, ciudad, ruta, more) sit on a carousel
 * that a shared animation clip turns one step at a time, with actualMundo (1 to 4) recording which
 * panel faces the player. Update refreshes the position dots and the best-distance labels, turns
 * gesture flags into rotation coroutines, and starts a touch or mouse input coroutine while focus
 * is 0. A panel is picked on a press-then-release pair, tracked by the *BTouch flags. A pick loads
 * "resetUnlMode" with mundoToLoad set, or opens the download, purchase or coin menu, and those
 * menus set focus to 10. girando blocks overlapping turns and picks during a turn, and isChallenge
 * blocks most buttons while the challenge overlay is shown.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class selectMundoUNL : MonoBehaviour
{
	public Collider flechaIzq;

	public Collider flechaDer;

	public Collider bosqueButton;

	public Collider ciudadButton;

	public Collider rutaButton;

	public Collider backButton;

	public Collider challengeButton;

	public Collider storeButton;

	public AudioSource clickSound;

	public AudioSource backSound;

	/// <summary>
	/// Each of these three flags is set when a press begins on its panel and cleared when a press
	/// begins elsewhere. The release branch acts only if the flag is still set, so a drag that
	/// starts off the panel and ends on it does nothing.
	/// </summary>
	private bool ciudadBTouch;

	private bool bosqueBTouch;

	private bool rutaBTouch;

	public Transform sentido;

	public Transform mParent;

	public Transform bosque;

	public Transform ciudad;

	public Transform ruta;

	public Transform more;

	public Animation animationTarget;

	/// <summary>
	/// Index of the panel facing the player: 1 bosque, 2 ciudad, 3 ruta, 4 more. giraDer steps it
	/// 1→2→3→4→1 and giraIzq steps it the other way.
	/// </summary>
	private int actualMundo;

	/// <summary>
	/// Public one-shot requests for a turn. Update consumes each flag in the frame it is seen and
	/// clears it, so a request made while isChallenge is true is dropped rather than queued.
	/// </summary>
	public bool giraDerB;

	public bool giraIzqB;

	/// <summary>
	/// True while a turn coroutine waits for its clip to finish. It makes repeated arrow presses
	/// no-ops, and it stops back and panel picks from loading a level mid-turn.
	/// </summary>
	private bool girando;

	private TouchesGestures2 touchGest;

	private bool isMobile;

	/// <summary>
	/// Set in Start only when an object tagged ScoreGlobalUNL exists. It gates every read of
	/// globalScoreUNL in Update and the writes of mundoToLoad.
	/// </summary>
	private bool isGlobalMode;

	private scoreGlobalUNL globalScoreUNL;

	public GameObject sureMenu;

	public GameObject moreMenu;

	public GameObject downloadMenu;

	public GameObject wifiMenu;

	public GameObject failMenu;

	/// <summary>
	/// True from the moment "showChallenges" is played until back has waited out "unshowChallenge".
	/// While it is set, a hit on any other button ends the input coroutine at once.
	/// </summary>
	private bool isChallenge;

	public Animation challengeAnim;

	private GameObject scoreGO;

	private ScoreManagerGlobal scoreGlobal;

	private Camera cam2d;

	private Camera storeCam;

	private bool isStoreAvalible;

	public Renderer mLock01;

	public Renderer mLock02;

	public Renderer text01;

	public Renderer texts01;

	public Renderer text02;

	public Renderer texts02;

	public Renderer fondo01;

	public Renderer fondo02;

	public TextMesh texto01;

	public TextMesh texto02;

	public TextMesh texto03;

	public Renderer punto1;

	public Renderer punto2;

	public Renderer punto3;

	public Renderer punto4;

	/// <summary>
	/// Input gate: the touch and mouse coroutines start only while focus is 0. This class sets it
	/// to 10 whenever it opens a download, purchase or coin menu.
	/// </summary>
	public int focus;

	public GameObject zapa;

	/// <summary>
	/// actualMundo starts at 1 so the carousel begins on bosque. Start sets it to 1 again.
	/// </summary>
	public selectMundoUNL()
	{
		actualMundo = 1;
	}

	/// <summary>
	/// Hides the menus and zapa, caches the GUI camera, the optional store camera and the score
	/// objects, and picks touch or mouse input by platform. sentido and mParent are detached from
	/// their parents here so the turn coroutines can position and re-parent them in world space.
	/// </summary>
	public virtual void Start()
	{
		zapa.SetActiveRecursively(false);
		if ((bool)GameObject.FindWithTag("storeCam"))
		{
			isStoreAvalible = true;
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		}
		cam2d = (Camera)GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera));
		sureMenu.SetActiveRecursively(false);
		moreMenu.SetActiveRecursively(false);
		downloadMenu.SetActiveRecursively(false);
		wifiMenu.SetActiveRecursively(false);
		failMenu.SetActiveRecursively(false);
		isChallenge = false;
		isGlobalMode = false;
		GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if ((bool)gameObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));
			// A non-zero city or route marks that world as unlocked: its lock renderer is hidden
			// and its best-distance text and background are shown. Otherwise the text is hidden
			// and the lock is left as authored.
			if (globalScoreUNL.city != 0)
			{
				mLock01.enabled = false;
				text01.enabled = true;
				texts01.enabled = true;
				fondo01.enabled = true;
			}
			else
			{
				text01.enabled = false;
				texts01.enabled = false;
				fondo01.enabled = false;
			}
			if (globalScoreUNL.route != 0)
			{
				mLock02.enabled = false;
				text02.enabled = true;
				texts02.enabled = true;
				fondo02.enabled = true;
			}
			else
			{
				text02.enabled = false;
				texts02.enabled = false;
				fondo02.enabled = false;
			}
		}
		scoreGO = GameObject.FindWithTag("ScoreManager");
		if ((bool)scoreGO)
		{
			scoreGlobal = (ScoreManagerGlobal)scoreGO.GetComponent(typeof(ScoreManagerGlobal));
		}
		isMobile = false;
		if (Application.platform == RuntimePlatform.Android)
		{
			isMobile = true;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			isMobile = true;
		}
		actualMundo = 1;
		sentido.parent = null;
		mParent.parent = null;
		// TouchesGestures2 is looked up on this same object, and Update reads it every frame.
		touchGest = (TouchesGestures2)transform.GetComponent(typeof(TouchesGestures2));
	}

	/// <summary>
	/// Does nothing while the GUI camera is disabled, which also pauses all input from this screen.
	/// </summary>
	public virtual void Update()
	{
		if (cam2d.enabled)
		{
			punto1.enabled = false;
			punto2.enabled = false;
			punto3.enabled = false;
			punto4.enabled = false;
			if (actualMundo == 1)
			{
				punto1.enabled = true;
			}
			if (actualMundo == 2)
			{
				punto2.enabled = true;
			}
			if (actualMundo == 3)
			{
				punto3.enabled = true;
			}
			if (actualMundo == 4)
			{
				punto4.enabled = true;
			}
			// Each best distance is padded with leading zeros to five characters. The checks run
			// in order and each adds exactly enough zeros to reach length 5, so at most one
			// applies. For example, 42 gives "42" (length 2), then "000" + "42" = "00042". Values
			// of five or more digits pass unchanged. Outside global mode every label reads
			// "00000".
			int num = 0;
			string text = null;
			num = isGlobalMode ? globalScoreUNL.maxDistance01 : 0;
			text = num.ToString();
			if (text.Length == 1)
			{
				text = "0000" + text;
			}
			if (text.Length == 2)
			{
				text = "000" + text;
			}
			if (text.Length == 3)
			{
				text = "00" + text;
			}
			if (text.Length == 4)
			{
				text = "0" + text;
			}
			texto01.text = text;
			num = isGlobalMode ? globalScoreUNL.maxDistance02 : 0;
			text = num.ToString();
			if (text.Length == 1)
			{
				text = "0000" + text;
			}
			if (text.Length == 2)
			{
				text = "000" + text;
			}
			if (text.Length == 3)
			{
				text = "00" + text;
			}
			if (text.Length == 4)
			{
				text = "0" + text;
			}
			texto02.text = text;
			num = isGlobalMode ? globalScoreUNL.maxDistance03 : 0;
			text = num.ToString();
			if (text.Length == 1)
			{
				text = "0000" + text;
			}
			if (text.Length == 2)
			{
				text = "000" + text;
			}
			if (text.Length == 3)
			{
				text = "00" + text;
			}
			if (text.Length == 4)
			{
				text = "0" + text;
			}
			texto03.text = text;
			if (giraDerB)
			{
				giraDerB = false;
				if (!isChallenge)
				{
					StartCoroutine(giraDer());
				}
			}
			if (giraIzqB)
			{
				giraIzqB = false;
				if (!isChallenge)
				{
					StartCoroutine(giraIzq());
				}
			}
			// The salto gesture requests a left turn and a slide-down requests a right turn. Both
			// take effect on the next frame through the flags above.
			if (touchGest.GetSaltoPressed_())
			{
				giraIzqB = true;
				if (!clickSound.isPlaying && !isChallenge)
				{
					clickSound.Play();
				}
			}
			if (touchGest.GetSlideDownPressed_() && !isChallenge)
			{
				giraDerB = true;
				if (!clickSound.isPlaying)
				{
					clickSound.Play();
				}
			}
			// The locks are re-checked every frame, so a change to city or route after Start hides
			// the lock without reloading the scene.
			if (isGlobalMode && globalScoreUNL.city != 0)
			{
				mLock01.enabled = false;
			}
			if (isGlobalMode && globalScoreUNL.route != 0)
			{
				mLock02.enabled = false;
			}
			// A new input coroutine is started every frame that focus is 0. One that yields, for
			// example while waiting for a sound, keeps running next to the coroutines started in
			// later frames.
			if (isMobile && focus == 0)
			{
				StartCoroutine_Auto(touchUpdate());
			}
			else if (focus == 0)
			{
				StartCoroutine_Auto(mouseUpdate());
			}
		}
	}

	/// <summary>
	/// Handles every touch present this frame. A Began touch hits the arrows, challenge, store,
	/// back and the press half of panel picks. An Ended touch completes panel picks. Each test is a
	/// Raycast against one collider through the GUI camera, limited to 100 units.
	/// </summary>
	public virtual IEnumerator touchUpdate()
	{
		Ray ray = default(Ray);
		RaycastHit hitInfo = default(RaycastHit);
		int count = Input.touchCount;
		Touch touch = default(Touch);
		int i = 0;
		while (i < Input.touchCount)
		{
			touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				ray = cam2d.ScreenPointToRay(touch.position);
				// Any yield break inside the loop ends the whole coroutine, so touches after this
				// one in the same frame are skipped too.
				if (flechaIzq.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						yield break;
					}
					clickSound.Play();
					StartCoroutine_Auto(giraIzq());
				}
				if (flechaDer.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						yield break;
					}
					clickSound.Play();
					StartCoroutine_Auto(giraDer());
				}
				if (challengeButton.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						yield break;
					}
					challengeAnim.Play("showChallenges");
					isChallenge = true;
					clickSound.Play();
				}
				if (bosqueButton.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						yield break;
					}
					bosqueBTouch = true;
				}
				else
				{
					bosqueBTouch = false;
				}
				if (ciudadButton.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						yield break;
					}
					ciudadBTouch = true;
				}
				else
				{
					ciudadBTouch = false;
				}
				if (rutaButton.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						yield break;
					}
					rutaBTouch = true;
				}
				else
				{
					rutaBTouch = false;
				}
				if (storeButton.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						yield break;
					}
					// The store is shown by enabling a camera tagged storeCam two frames later. If
					// none exists, the "Main Camera" resource is instantiated and the tagged
					// camera is looked up again two frames after that, so the prefab must carry
					// that tag or the lookup result is null. zapa is active only while this runs.
					if (isStoreAvalible && storeCam != null)
					{
						yield return null;
						yield return null;
						storeCam.enabled = true;
						clickSound.Play();
					}
					if ((bool)GameObject.FindWithTag("storeCam"))
					{
						yield return null;
						yield return null;
						storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
						yield return null;
						yield return null;
						storeCam.enabled = true;
						clickSound.Play();
						storeCam = null;
					}
					else
					{
						zapa.SetActiveRecursively(true);
						UnityEngine.Object.Instantiate(Resources.Load("Main Camera"));
						yield return null;
						yield return null;
						storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
						yield return null;
						yield return null;
						storeCam.enabled = true;
						clickSound.Play();
						storeCam = null;
						zapa.SetActiveRecursively(false);
					}
				}
				// Back first closes the challenge overlay if it is open, waiting for
				// "unshowChallenge" to finish before clearing isChallenge. Otherwise, when no turn
				// is running, it waits for backSound to end and then loads "Principal-android".
				if (backButton.Raycast(ray, out hitInfo, 100f))
				{
					if (isChallenge)
					{
						clickSound.Play();
						challengeAnim.Play("unshowChallenge");
						while (challengeAnim.isPlaying)
						{
							yield return null;
						}
						isChallenge = false;
						yield break;
					}
					if (!girando)
					{
						backSound.Play();
						while (backSound.isPlaying)
						{
							yield return null;
						}
						Application.LoadLevel("Principal-android");
					}
				}
			}
			if (touch.phase == TouchPhase.Ended)
			{
				ray = cam2d.ScreenPointToRay(touch.position);
				// Bosque needs no unlock. After the click sound ends, the music stops if a
				// ScoreManager exists, mundoToLoad is set to 1 in global mode, and the reset scene
				// loads.
				if (bosqueButton.Raycast(ray, out hitInfo, 100f) && bosqueBTouch)
				{
					bosqueBTouch = false;
					if (!girando)
					{
						clickSound.Play();
						while (clickSound.isPlaying)
						{
							yield return null;
						}
						if ((bool)scoreGO)
						{
							scoreGlobal.stopMusic();
						}
						if (isGlobalMode)
						{
							globalScoreUNL.mundoToLoad = 1;
						}
						Application.LoadLevel("resetUnlMode");
					}
				}
				menuDownloadUnl menud;
				menuSureSelectMund menu;
				menuCoinsSelectMund more;
				if (ciudadButton.Raycast(ray, out hitInfo, 100f) && ciudadBTouch)
				{
					ciudadBTouch = false;
					if (!girando)
					{
						// An unlocked city starts only if version 2 of the streamed bundle is
						// already in Unity's cache; otherwise the download menu opens. This branch
						// reads globalScoreUNL directly, without the isGlobalMode check used
						// elsewhere.
						if (globalScoreUNL.city != 0)
						{
							clickSound.Play();
							while (clickSound.isPlaying)
							{
								yield return null;
							}
							if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/StreamedUnlimitedV03b-android.unity3d", 2))
							{
								if ((bool)scoreGO)
								{
									scoreGlobal.stopMusic();
								}
								if (isGlobalMode)
								{
									globalScoreUNL.mundoToLoad = 2;
								}
								Application.LoadLevel("resetUnlMode");
							}
							else
							{
								focus = 10;
								downloadMenu.SetActiveRecursively(true);
								menud = (menuDownloadUnl)downloadMenu.GetComponent(typeof(menuDownloadUnl));
								if ((bool)menud)
								{
									// The two frames after SetActiveRecursively give the
									// just-activated menu time to run its own Unity start-up
									// before purchase is called on it.
									yield return null;
									yield return null;
									menud.purchase();
								}
							}
						}
						else if (globalScoreUNL.totalCoins >= 3200)
						{
							focus = 10;
							sureMenu.SetActiveRecursively(true);
							menu = (menuSureSelectMund)sureMenu.GetComponent(typeof(menuSureSelectMund));
							if ((bool)menu)
							{
								menu.isCity = true;
								menu.cost = 3200;
								yield return null;
								yield return null;
								menu.purchase();
							}
						}
						else
						{
							print("no enought coins");
							focus = 10;
							moreMenu.SetActiveRecursively(true);
							more = (menuCoinsSelectMund)moreMenu.GetComponent(typeof(menuCoinsSelectMund));
							if ((bool)more)
							{
								yield return null;
								yield return null;
								more.moreCoins();
							}
						}
					}
				}
				if (rutaButton.Raycast(ray, out hitInfo, 100f) && rutaBTouch)
				{
					rutaBTouch = false;
					if (!girando)
					{
						// Same flow as the city pick, but it checks route, writes mundoToLoad 3,
						// and a locked route costs 4000.
						if (globalScoreUNL.route != 0)
						{
							clickSound.Play();
							while (clickSound.isPlaying)
							{
								yield return null;
							}
							if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/StreamedUnlimitedV03b-android.unity3d", 2))
							{
								if ((bool)scoreGO)
								{
									scoreGlobal.stopMusic();
								}
								if (isGlobalMode)
								{
									globalScoreUNL.mundoToLoad = 3;
								}
								Application.LoadLevel("resetUnlMode");
							}
							else
							{
								focus = 10;
								downloadMenu.SetActiveRecursively(true);
								menud = (menuDownloadUnl)downloadMenu.GetComponent(typeof(menuDownloadUnl));
								if ((bool)menud)
								{
									yield return null;
									yield return null;
									menud.purchase();
								}
							}
						}
						else if (globalScoreUNL.totalCoins >= 4000)
						{
							focus = 10;
							sureMenu.SetActiveRecursively(true);
							menu = (menuSureSelectMund)sureMenu.GetComponent(typeof(menuSureSelectMund));
							if ((bool)menu)
							{
								menu.isRoute = true;
								menu.cost = 4000;
								yield return null;
								yield return null;
								menu.purchase();
							}
						}
						else
						{
							print("no enought coins");
							focus = 10;
							moreMenu.SetActiveRecursively(true);
							more = (menuCoinsSelectMund)moreMenu.GetComponent(typeof(menuCoinsSelectMund));
							if ((bool)more)
							{
								yield return null;
								yield return null;
								more.moreCoins();
							}
						}
					}
				}
			}
			i++;
		}
	}

	/// <summary>
	/// Mouse version of touchUpdate for non-mobile platforms. Left button down stands for a Began
	/// touch and left button up for Ended, so there is only one pointer and no loop.
	/// </summary>
	public virtual IEnumerator mouseUpdate()
	{
		Ray ray = default(Ray);
		RaycastHit hitInfo = default(RaycastHit);
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam2d.ScreenPointToRay(Input.mousePosition);
			// As in touchUpdate, a hit on an arrow, challenge, panel or store collider while
			// isChallenge is set ends this coroutine before any later button is tested.
			if (flechaIzq.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					yield break;
				}
				clickSound.Play();
				StartCoroutine_Auto(giraIzq());
			}
			if (flechaDer.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					yield break;
				}
				clickSound.Play();
				StartCoroutine_Auto(giraDer());
			}
			if (challengeButton.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					yield break;
				}
				challengeAnim.Play("showChallenges");
				isChallenge = true;
				clickSound.Play();
			}
			if (bosqueButton.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					yield break;
				}
				bosqueBTouch = true;
			}
			else
			{
				bosqueBTouch = false;
			}
			if (ciudadButton.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					yield break;
				}
				ciudadBTouch = true;
			}
			else
			{
				ciudadBTouch = false;
			}
			if (rutaButton.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					yield break;
				}
				rutaBTouch = true;
			}
			else
			{
				rutaBTouch = false;
			}
			if (storeButton.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					yield break;
				}
				// Same store sequence as in touchUpdate: enable an existing tagged camera after
				// two frames, or create one from the "Main Camera" resource with zapa active
				// during the wait.
				if (isStoreAvalible && storeCam != null)
				{
					yield return null;
					yield return null;
					storeCam.enabled = true;
					clickSound.Play();
				}
				if ((bool)GameObject.FindWithTag("storeCam"))
				{
					yield return null;
					yield return null;
					storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
					yield return null;
					yield return null;
					storeCam.enabled = true;
					clickSound.Play();
					storeCam = null;
				}
				else
				{
					zapa.SetActiveRecursively(true);
					UnityEngine.Object.Instantiate(Resources.Load("Main Camera"));
					yield return null;
					yield return null;
					storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
					yield return null;
					yield return null;
					storeCam.enabled = true;
					clickSound.Play();
					storeCam = null;
					zapa.SetActiveRecursively(false);
				}
			}
			if (backButton.Raycast(ray, out hitInfo, 100f))
			{
				if (isChallenge)
				{
					clickSound.Play();
					challengeAnim.Play("unshowChallenge");
					while (challengeAnim.isPlaying)
					{
						yield return null;
					}
					isChallenge = false;
					yield break;
				}
				if (!girando)
				{
					backSound.Play();
					while (backSound.isPlaying)
					{
						yield return null;
					}
					Application.LoadLevel("Principal-android");
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			ray = cam2d.ScreenPointToRay(Input.mousePosition);
			// The release half of a pick needs both a ray hit now and the flag set by the earlier
			// button-down on the same panel.
			if (bosqueButton.Raycast(ray, out hitInfo, 100f) && bosqueBTouch)
			{
				bosqueBTouch = false;
				if (!girando)
				{
					clickSound.Play();
					while (clickSound.isPlaying)
					{
						yield return null;
					}
					if ((bool)scoreGO)
					{
						scoreGlobal.stopMusic();
					}
					if (isGlobalMode)
					{
						globalScoreUNL.mundoToLoad = 1;
					}
					Application.LoadLevel("resetUnlMode");
				}
			}
			menuDownloadUnl menud;
			menuSureSelectMund menu;
			menuCoinsSelectMund more;
			if (ciudadButton.Raycast(ray, out hitInfo, 100f) && ciudadBTouch)
			{
				ciudadBTouch = false;
				if (!girando)
				{
					// City pick: unlocked means the cached-bundle check decides between loading
					// with mundoToLoad 2 and the download menu. Locked means a 3200-coin check
					// picks the confirm menu or the coin menu.
					if (globalScoreUNL.city != 0)
					{
						clickSound.Play();
						while (clickSound.isPlaying)
						{
							yield return null;
						}
						if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/StreamedUnlimitedV03b-android.unity3d", 2))
						{
							if ((bool)scoreGO)
							{
								scoreGlobal.stopMusic();
							}
							if (isGlobalMode)
							{
								globalScoreUNL.mundoToLoad = 2;
							}
							Application.LoadLevel("resetUnlMode");
						}
						else
						{
							focus = 10;
							downloadMenu.SetActiveRecursively(true);
							menud = (menuDownloadUnl)downloadMenu.GetComponent(typeof(menuDownloadUnl));
							if ((bool)menud)
							{
								yield return null;
								yield return null;
								menud.purchase();
							}
						}
					}
					else if (globalScoreUNL.totalCoins >= 3200)
					{
						focus = 10;
						sureMenu.SetActiveRecursively(true);
						menu = (menuSureSelectMund)sureMenu.GetComponent(typeof(menuSureSelectMund));
						if ((bool)menu)
						{
							menu.isCity = true;
							menu.cost = 3200;
							yield return null;
							yield return null;
							menu.purchase();
						}
					}
					else
					{
						print("no enought coins");
						focus = 10;
						moreMenu.SetActiveRecursively(true);
						more = (menuCoinsSelectMund)moreMenu.GetComponent(typeof(menuCoinsSelectMund));
						if ((bool)more)
						{
							yield return null;
							yield return null;
							more.moreCoins();
						}
					}
				}
			}
			if (rutaButton.Raycast(ray, out hitInfo, 100f) && rutaBTouch)
			{
				rutaBTouch = false;
				if (!girando)
				{
					// Route pick: the same decisions as the city pick, with mundoToLoad 3 and a
					// 4000-coin cost.
					if (globalScoreUNL.route != 0)
					{
						clickSound.Play();
						while (clickSound.isPlaying)
						{
							yield return null;
						}
						if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/StreamedUnlimitedV03b-android.unity3d", 2))
						{
							if ((bool)scoreGO)
							{
								scoreGlobal.stopMusic();
							}
							if (isGlobalMode)
							{
								globalScoreUNL.mundoToLoad = 3;
							}
							Application.LoadLevel("resetUnlMode");
						}
						else
						{
							focus = 10;
							downloadMenu.SetActiveRecursively(true);
							menud = (menuDownloadUnl)downloadMenu.GetComponent(typeof(menuDownloadUnl));
							if ((bool)menud)
							{
								yield return null;
								yield return null;
								menud.purchase();
							}
						}
					}
					else if (globalScoreUNL.totalCoins >= 4000)
					{
						focus = 10;
						sureMenu.SetActiveRecursively(true);
						menu = (menuSureSelectMund)sureMenu.GetComponent(typeof(menuSureSelectMund));
						if ((bool)menu)
						{
							menu.isRoute = true;
							menu.cost = 4000;
							yield return null;
							yield return null;
							menu.purchase();
						}
					}
					else
					{
						print("no enought coins");
						focus = 10;
						moreMenu.SetActiveRecursively(true);
						more = (menuCoinsSelectMund)moreMenu.GetComponent(typeof(menuCoinsSelectMund));
						if ((bool)more)
						{
							yield return null;
							yield return null;
							more.moreCoins();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Transform.position returns a copy, so the copy is edited and assigned back. Only the
	/// world-space x changes.
	/// </summary>
	private void setPosX(Transform target, float x)
	{
		Vector3 position = target.position;
		position.x = x;
		target.position = position;
	}

	/// <summary>
	/// Sets only the world yaw of sentido through its Euler angles and keeps the other two angles.
	/// giraDer uses 0 and giraIzq uses 180.
	/// </summary>
	private void setSentidoY(float y)
	{
		Quaternion rotation = sentido.rotation;
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles.y = y;
		rotation.eulerAngles = eulerAngles;
		sentido.rotation = rotation;
	}

	/// <summary>
	/// Turns the carousel one step right. All five transforms are unparented first so setPosX
	/// places each in world space without being dragged by mParent. The panels are then laid out at
	/// x 0, 7.75, 15.501 and 23.252, starting with the current one. Next the hierarchy
	/// sentido→mParent→panels is rebuilt, "selectSceneUNL" plays at speed 1, and actualMundo
	/// advances once the clip ends. If girando is already set, nothing happens.
	/// </summary>
	public virtual IEnumerator giraDer()
	{
		if (actualMundo == 1)
		{
			if (!girando)
			{
				girando = true;
				mParent.parent = null;
				bosque.parent = null;
				ciudad.parent = null;
				ruta.parent = null;
				more.parent = null;
				setPosX(bosque, 0f);
				setPosX(ciudad, 7.75f);
				setPosX(ruta, 15.501f);
				setPosX(more, 23.252f);
				setPosX(mParent, 0f);
				setSentidoY(0f);
				mParent.parent = sentido;
				bosque.parent = mParent;
				ruta.parent = mParent;
				ciudad.parent = mParent;
				more.parent = mParent;
				animationTarget["selectSceneUNL"].speed = 1f;
				animationTarget.Play("selectSceneUNL");
				while (animationTarget.isPlaying)
				{
					yield return null;
				}
				actualMundo = 2;
				girando = false;
			}
		}
		else if (actualMundo == 2)
		{
			if (!girando)
			{
				girando = true;
				mParent.parent = null;
				bosque.parent = null;
				ciudad.parent = null;
				ruta.parent = null;
				more.parent = null;
				// Trace from world 2: ciudad sits at 0 and ruta, the next panel, at 7.75. After
				// the clip, actualMundo becomes 3, the world where ruta is placed at 0 on the
				// following turn.
				setPosX(ciudad, 0f);
				setPosX(ruta, 7.75f);
				setPosX(more, 15.501f);
				setPosX(bosque, 23.252f);
				setPosX(mParent, 0f);
				setSentidoY(0f);
				mParent.parent = sentido;
				bosque.parent = mParent;
				ruta.parent = mParent;
				ciudad.parent = mParent;
				more.parent = mParent;
				animationTarget["selectSceneUNL"].speed = 1f;
				animationTarget.Play("selectSceneUNL");
				while (animationTarget.isPlaying)
				{
					yield return null;
				}
				actualMundo = 3;
				girando = false;
			}
		}
		else if (actualMundo == 3)
		{
			if (!girando)
			{
				girando = true;
				mParent.parent = null;
				bosque.parent = null;
				ciudad.parent = null;
				ruta.parent = null;
				more.parent = null;
				setPosX(ruta, 0f);
				setPosX(more, 7.75f);
				setPosX(bosque, 15.501f);
				setPosX(ciudad, 23.252f);
				setPosX(mParent, 0f);
				setSentidoY(0f);
				mParent.parent = sentido;
				bosque.parent = mParent;
				ruta.parent = mParent;
				ciudad.parent = mParent;
				more.parent = mParent;
				animationTarget["selectSceneUNL"].speed = 1f;
				animationTarget.Play("selectSceneUNL");
				while (animationTarget.isPlaying)
				{
					yield return null;
				}
				actualMundo = 4;
				girando = false;
			}
		}
		else if (actualMundo == 4 && !girando)
		{
			girando = true;
			mParent.parent = null;
			bosque.parent = null;
			ciudad.parent = null;
			ruta.parent = null;
			more.parent = null;
			// From world 4 the cycle wraps: more sits at 0, then bosque, ciudad and ruta follow,
			// and actualMundo returns to 1.
			setPosX(ruta, 23.252f);
			setPosX(more, 0f);
			setPosX(bosque, 7.75f);
			setPosX(ciudad, 15.501f);
			setPosX(mParent, 0f);
			setSentidoY(0f);
			mParent.parent = sentido;
			bosque.parent = mParent;
			ruta.parent = mParent;
			ciudad.parent = mParent;
			more.parent = mParent;
			animationTarget["selectSceneUNL"].speed = 1f;
			animationTarget.Play("selectSceneUNL");
			while (animationTarget.isPlaying)
			{
				yield return null;
			}
			actualMundo = 1;
			girando = false;
		}
	}

	/// <summary>
	/// Mirror of giraDer. Panels go to negative x (-7.75, -15.501, -23.252) and sentido is yawed
	/// 180 degrees, so the same clip acting under sentido runs along the flipped axis. actualMundo
	/// steps 1→4→3→2→1.
	/// </summary>
	public virtual IEnumerator giraIzq()
	{
		if (actualMundo == 1)
		{
			if (!girando)
			{
				girando = true;
				mParent.parent = null;
				bosque.parent = null;
				ciudad.parent = null;
				ruta.parent = null;
				more.parent = null;
				setPosX(bosque, 0f);
				setPosX(ruta, -15.501f);
				setPosX(ciudad, -23.252f);
				setPosX(more, -7.75f);
				setPosX(mParent, 0f);
				setSentidoY(180f);
				mParent.parent = sentido;
				bosque.parent = mParent;
				ruta.parent = mParent;
				ciudad.parent = mParent;
				more.parent = mParent;
				animationTarget["selectSceneUNL"].speed = 1f;
				animationTarget.Play("selectSceneUNL");
				while (animationTarget.isPlaying)
				{
					yield return null;
				}
				actualMundo = 4;
				girando = false;
			}
		}
		else if (actualMundo == 2)
		{
			if (!girando)
			{
				girando = true;
				mParent.parent = null;
				bosque.parent = null;
				ciudad.parent = null;
				ruta.parent = null;
				more.parent = null;
				// Trace from world 2: ciudad is at 0 and bosque, the previous panel, at -7.75.
				// When the clip finishes, actualMundo becomes 1.
				setPosX(ciudad, 0f);
				setPosX(bosque, -7.75f);
				setPosX(ruta, -23.252f);
				setPosX(more, -15.501f);
				setPosX(mParent, 0f);
				setSentidoY(180f);
				mParent.parent = sentido;
				bosque.parent = mParent;
				ruta.parent = mParent;
				ciudad.parent = mParent;
				more.parent = mParent;
				animationTarget["selectSceneUNL"].speed = 1f;
				animationTarget.Play("selectSceneUNL");
				while (animationTarget.isPlaying)
				{
					yield return null;
				}
				actualMundo = 1;
				girando = false;
			}
		}
		else if (actualMundo == 3)
		{
			if (!girando)
			{
				girando = true;
				mParent.parent = null;
				bosque.parent = null;
				ciudad.parent = null;
				ruta.parent = null;
				more.parent = null;
				setPosX(ruta, 0f);
				setPosX(ciudad, -7.75f);
				setPosX(bosque, -15.501f);
				setPosX(more, -23.252f);
				setPosX(mParent, 0f);
				setSentidoY(180f);
				mParent.parent = sentido;
				bosque.parent = mParent;
				ruta.parent = mParent;
				ciudad.parent = mParent;
				more.parent = mParent;
				animationTarget["selectSceneUNL"].speed = 1f;
				animationTarget.Play("selectSceneUNL");
				while (animationTarget.isPlaying)
				{
					yield return null;
				}
				actualMundo = 2;
				girando = false;
			}
		}
		else if (actualMundo == 4 && !girando)
		{
			girando = true;
			mParent.parent = null;
			bosque.parent = null;
			ciudad.parent = null;
			ruta.parent = null;
			more.parent = null;
			// From world 4, more is at 0 and ruta is the neighbour at -7.75. The turn ends on
			// world 3.
			setPosX(ruta, -7.75f);
			setPosX(ciudad, -15.501f);
			setPosX(bosque, -23.252f);
			setPosX(more, 0f);
			setPosX(mParent, 0f);
			setSentidoY(180f);
			mParent.parent = sentido;
			bosque.parent = mParent;
			ruta.parent = mParent;
			ciudad.parent = mParent;
			more.parent = mParent;
			animationTarget["selectSceneUNL"].speed = 1f;
			animationTarget.Play("selectSceneUNL");
			while (animationTarget.isPlaying)
			{
				yield return null;
			}
			actualMundo = 3;
			girando = false;
		}
	}
}
