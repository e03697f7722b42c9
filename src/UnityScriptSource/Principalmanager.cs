/*
 * Runs the main menu. Start hides the popups and, when a persistent object tagged "ScoreGlobalUNL"
 * exists, clears old cached asset bundles and loads the current ones once per session. It then
 * finds the GUI camera, any store camera and the "Zapatilla" object, and starts one input
 * coroutine: touch on iPhone and Android, mouse elsewhere. Both loops stand idle while the GUI
 * camera is off or focus is nonzero. A press animates a character whose collider the ray hits, or
 * drives a button that loads a scene, opens the download menu, shows the store camera or opens the
 * leaderboard window.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Principalmanager : MonoBehaviour {
	
	public LeaderBoardPrincipal gameCenterWindow;
	public GameObject gameCenterWindowGO;
	
	/// <summary>
	/// Zero lets the input loops handle presses. Any other value parks them. This class sets it
	/// only to 10, when it opens the download menu or the leaderboard window.
	/// </summary>
	public int focus;
	public GUITexture storyModeButton;
	public GUITexture unlimitedButton;
	public  GUITexture storeButton;
	public  GUITexture gcenterButton;
	public  GUITexture bulkyButton;
	public  GUITexture openFButton;
	public  GUITexture freeCoins;
	public  GUITexture faceBook;
	public  GUITexture twitter;
	public GameObject failColony;
	
	public Collider abyCollider;
	public abyPrincipal abyScript;
	
	public Collider moteroCollider;
	public motero2Principal moteroScript;
	
	public Collider cazadorCollider;
	public malo2Principal  cazadorScript;
	
	public GameObject downloadMenu;
	
	public  AudioSource clickSound;
	/// <summary>
	/// Found in Start by the "Zapatilla" tag. It is shown while a scene or store camera is being
	/// set up, and some branches hide it again afterwards.
	/// </summary>
	private GameObject zapa;
	/// <summary>
	/// Chooses which input loop Start launches.
	/// </summary>
	private  bool isMobile;
	private  Camera cam2d;
	private  Camera  storeCam;
	
	/// <summary>
	/// Set only in Start, and only if a storeCam-tagged object existed at that moment. It is not
	/// refreshed later.
	/// </summary>
	private  bool isStoreAvalible;
	private  bool isGlobalMode;
	/// <summary>
	/// Stays null when Start finds no "ScoreGlobalUNL" object. The story button reads its history
	/// field regardless.
	/// </summary>
	private  scoreGlobalUNL globalScoreUNL;
	
	private GameObject store;
	
	/// <summary>
	/// A coroutine, so it can wait for bundle loads before the input loop starts.
	/// </summary>
	public IEnumerator Start()
	{
		
		// Both popups begin hidden. Later code activates the leaderboard window on demand.
		gameCenterWindowGO.SetActiveRecursively(false);
		failColony.SetActiveRecursively(false);
		
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL) {
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL));
			if (globalScoreUNL.firstTime >= 4) {
			}

			// These flags live on the persistent object, so the cache work runs only once even if
			// this menu scene is entered again.
			if (!globalScoreUNL.initDownload) {
	            globalScoreUNL.initDownload = true;
				
				// If any older bundle is cached at version 1, the whole cache is wiped. After a
				// wipe, the later checks find nothing.
				if (Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/StreamedUnlimitedV03.unity3d", 1)
					|| Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/HistoriaV03.unity3d", 1))
					Caching.CleanCache();
				
				if (Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/StreamedUnlimitedv4.unity3d", 1)
					|| Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/Historia.unity3d", 1))
					Caching.CleanCache();
				
				if (Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/StreamedUnlimitedV02.unity3d", 1)
					|| Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/HistoriaV02.unity3d", 1))
					Caching.CleanCache();
				
				if (Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/StreamedUnlimitedV03-android", 1)
				 || Caching.IsVersionCached("http://cdn.melvifen.com/abyescape/HistoriaV03-android.unity3d", 1))
				Caching.CleanCache();
				
				 // Loads a bundle only if it is already cached: version 2 for the unlimited
				 // bundle, version 1 for the story bundle. Yielding on the request waits until it
				 // finishes.
				 if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/StreamedUnlimitedV03b-android.unity3d", 2)) {
		            print("loading Unlimited package....");
		            WWW wwwUnl = WWW.LoadFromCacheOrDownload("https://cdn.downloads.example/abyescape/StreamedUnlimitedV03b-android.unity3d", 2);
				 	yield return wwwUnl;
					AssetBundle myLoadedAssetBundle = wwwUnl.assetBundle;
		        }

				if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/HistoriaV03b-android.unity3d", 1)) {
		            print("loading History package....");
		            WWW wwwHist = WWW.LoadFromCacheOrDownload("https://cdn.downloads.example/abyescape/HistoriaV03b-android.unity3d", 1);
				 	yield return wwwHist;
					AssetBundle myLoadedAssetBundleHist = wwwHist.assetBundle;
		        }
			}
			 
			// A second one-time step, also guarded by a flag on the persistent object. It ends
			// with a 0.1 second pause.
			if (!globalScoreUNL.isInitBulky) {
				globalScoreUNL.isInitBulky = true;
				if (globalScoreUNL.isInApp == 0) {
				}
				yield return new WaitForSeconds(0.1f);
			}
		}
		
		// A store camera may already exist, carried over from an earlier scene.
		if (GameObject.FindWithTag("storeCam")) {
			isStoreAvalible = true;
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		}

		// Needs a camera tagged "GUICam". Both input loops cast their rays from it and use its
		// enabled state as a gate.
		cam2d = (Camera)GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera));
		isMobile = false;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			isMobile = true;
		
		if (Application.platform == RuntimePlatform.Android)
		    isMobile = true;
		
		// Needs an object tagged "Zapatilla" when Start runs, because it is deactivated here
		// without a check.
		zapa = GameObject.FindWithTag("Zapatilla");
		zapa.SetActiveRecursively(false);
		
		ScoreManagerGlobal scoreGlobal = (ScoreManagerGlobal)GameObject.FindWithTag("ScoreManager").GetComponent(typeof(ScoreManagerGlobal));
		
		// Music is started only when isSoundMusic is false.
		if (!scoreGlobal.isSoundMusic)
			scoreGlobal.playMusic();
		
		// Exactly one input loop runs for the life of this component.
		if (isMobile) StartCoroutine(_Update());
		else StartCoroutine(_UpdateMouse());
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// The mouse input loop. Each pass waits for an enabled GUI camera and zero focus, handles at
	/// most one left-button release, then yields a frame.
	/// </summary>
	public IEnumerator _UpdateMouse () {
		while (true) {
			// Disabling cam2d, as the store branches do, parks this loop here until the camera is
			// enabled again.
			while (!cam2d.enabled)
				yield return null;
			while (focus != 0)
				yield return null;
			
				// Acts on release of the left button, which is true only in the frame the button
				// goes up.
				if (Input.GetMouseButtonUp(0)) {
					Ray ray = cam2d.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit = new RaycastHit();
					// Each character collider is tested on its own, up to 100 units along the ray.
					// Overlapping colliders can all animate from one click.
					if	(moteroCollider.Raycast(ray, out hit, 100.0f))
						StartCoroutine(moteroScript.animate());
					if	(abyCollider.Raycast(ray, out hit, 100.0f))
						StartCoroutine(abyScript.animate());
					if	(cazadorCollider.Raycast(ray, out hit, 100.0f))
						StartCoroutine(cazadorScript.animate());
					
					// The click sound plays to the end before anything else happens. Input is not
					// read while it plays.
					if (storyModeButton.HitTest(Input.mousePosition)) {
						clickSound.Play();
	                    while(clickSound.isPlaying)
	                        yield return null;
						// A nonzero history value with the story bundle cached loads the
						// world-select scene. yield break ends this loop, because the scene is
						// being replaced.
						if (globalScoreUNL.history != 0) {
							if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/HistoriaV03b-android.unity3d", 1)) {
								Application.LoadLevel("Sel_FaseMundo_zenbetra");
								yield break;
							}
							else {
								// Without the bundle, focus 10 freezes menu input and the download
								// menu is shown. Two frames pass after activation before purchase
								// is called.
								focus = 10;
								downloadMenu.SetActiveRecursively(true);
								menuDownloadPrin menud = (menuDownloadPrin)downloadMenu.GetComponent(typeof(menuDownloadPrin));
								if (menud) {
									yield return null;
									yield return null;
									menud.purchase();
								}
							}
						}
						else {
							// With history zero, the story button sends the player to the store's
							// history page instead. The frame waits separate three steps: enabling
							// the store camera, calling goToHistory, and disabling the GUI camera.
							// The last step also parks this loop.
							if (isStoreAvalible) {
								yield return null;
								yield return null;
								storeCam.enabled=true;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToHistory();
								yield return null;
								yield return null;
								cam2d.enabled=false;
							}
							// This check is separate from the one above, so when a store camera
							// exists both blocks run. The camera is looked up again each time.
							if (GameObject.FindWithTag("storeCam")) {
								zapa.SetActiveRecursively(true);
								storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								storeCam.enabled = true;
								yield return null;
								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToHistory();
								yield return null;
								yield return null;
								cam2d.enabled=false;
								zapa.SetActiveRecursively(false);
							}
							else {
								// With no store camera in the scene, the "Main Camera" prefab is
								// loaded from Resources. It must carry the storeCam tag and a
								// storeUnlimited component for the lookups that follow.
								zapa.SetActiveRecursively(true);
								Instantiate(Resources.Load("Main Camera"));
								storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								storeCam.enabled = true;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToHistory();
								yield return null;
								yield return null;
								cam2d.enabled = false;
								// The reference is dropped once the store camera is in control. A
								// later press finds the camera again by tag.
								storeCam = null;
								zapa.SetActiveRecursively(false);
							}
						}
					}
					
					if (unlimitedButton.HitTest(Input.mousePosition)) {
						zapa.SetActiveRecursively(true);
						clickSound.Play();
	                    while(clickSound.isPlaying)
	                        yield return null;
						// Loads the unlimited world-select scene asynchronously. This loop then
						// ends.
						Application.LoadLevelAsync("selectMundoUNL");
						yield break;
					}
					
					// Opens the store the same three ways as the story button, but it neither
					// calls goToHistory nor disables the GUI camera.
					if (storeButton.HitTest(Input.mousePosition)) {
						if (isStoreAvalible) {
							yield return null;
							yield return null;
							storeCam.enabled = true;
							clickSound.Play();
						}
						if (GameObject.FindWithTag("storeCam")) {
							yield return null;
							yield return null;
							storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
							yield return null;
							yield return null;
							storeCam.enabled = true;
							clickSound.Play();
						}
						else {
							zapa.SetActiveRecursively(true);
							Instantiate(Resources.Load("Main Camera"));
							yield return null;
							yield return null;
							storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
							yield return null;
							yield return null;
							yield return null;
							yield return null;
							storeCam.enabled = true;
							clickSound.Play();
							storeCam = null;
							zapa.SetActiveRecursively(false);
						}
					}
					
					if (bulkyButton.HitTest(Input.mousePosition)) {
					}
					if (openFButton.HitTest(Input.mousePosition)) {
					}
					if (freeCoins.HitTest(Input.mousePosition)) {
					}
					
					if (faceBook.HitTest(Input.mousePosition)) Debug.Log("Octer 29/08");
					if (twitter.HitTest(Input.mousePosition)) Application.OpenURL("http://twitter.com/#!/Melvifen");
					// focus 10 parks this loop while the leaderboard window is active.
					// selectCenter is called after the window is activated.
					if (gcenterButton.HitTest(Input.mousePosition)) {
						focus = 10;
						gameCenterWindowGO.SetActiveRecursively(true);
						gameCenterWindow.selectCenter();
					}
					
				}
			
			// Yields one frame per pass, so a held button is handled only on the release frame.
			yield return null;
		}
		
	}
	
	/// <summary>
	/// The touch version of the mouse loop. Escape quits the application, which is how the Android
	/// back key arrives. Every touch that began this frame runs the same character and button
	/// checks.
	/// </summary>
	public IEnumerator _Update () {
		while (true) {
			while (!cam2d.enabled)
				yield return null;
			while (focus != 0)
				yield return null;
			
			// The touch count is read once, before the loop. The button branches can yield for
			// several frames in the middle of this loop.
			int count = Input.touchCount;
			if (Input.GetKeyDown(KeyCode.Escape))
				Application.Quit();
			
			for (int i = 0; i < count; ++i) {
				Touch touch = Input.GetTouch(i);
				// Only a touch's first frame counts, so one finger triggers an action once.
				if (touch.phase == TouchPhase.Began) {
					Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit = new RaycastHit();
					if	(moteroCollider.Raycast(ray, out hit, 100.0f))
						StartCoroutine(moteroScript.animate());
					if	(abyCollider.Raycast(ray, out hit, 100.0f))
						StartCoroutine(abyScript.animate());
					if	(cazadorCollider.Raycast(ray, out hit, 100.0f))
						StartCoroutine(cazadorScript.animate());
					
					if (storyModeButton.HitTest(touch.position)) {
						clickSound.Play();
	                    while(clickSound.isPlaying)
	                        yield return null;
						if (globalScoreUNL.history != 0) {
							if (Caching.IsVersionCached("https://cdn.downloads.example/abyescape/HistoriaV03b-android.unity3d", 1)) {
								Application.LoadLevel("Sel_FaseMundo_zenbetra");
								yield break;
							}
							else {
								focus = 10;
								downloadMenu.SetActiveRecursively(true);
								menuDownloadPrin menud = (menuDownloadPrin)downloadMenu.GetComponent(typeof(menuDownloadPrin));
								if (menud) {
									yield return null;
									yield return null;
									menud.purchase();
								}
							}
						}
						else {
							if (isStoreAvalible) {
								yield return null;
								yield return null;
								storeCam.enabled=true;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToHistory();
								yield return null;
								yield return null;
								cam2d.enabled=false;
							}
							// Unlike the mouse version, this branch leaves "Zapatilla" untouched.
							// It waits two frames before looking up the store camera again.
							if (GameObject.FindWithTag("storeCam")) {
								yield return null;
								yield return null;
								storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
								yield return null;
								yield return null;
								storeCam.enabled = true;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToHistory();
								yield return null;
								yield return null;
								cam2d.enabled=false;
							}
							else {
								zapa.SetActiveRecursively(true);
								Instantiate(Resources.Load("Main Camera"));
								storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								storeCam.enabled = true;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToHistory();
								yield return null;
								yield return null;
								cam2d.enabled = false;
								storeCam = null;
								zapa.SetActiveRecursively(false);
							}
						}
					}
					
					if (unlimitedButton.HitTest(touch.position)) {
						zapa.SetActiveRecursively(true);
						clickSound.Play();
	                    while(clickSound.isPlaying)
	                        yield return null;
						Application.LoadLevelAsync("selectMundoUNL");
						// Ends this loop once the unlimited scene load has started.
						yield break;
					}
					
					if (storeButton.HitTest(touch.position)) {
						if (isStoreAvalible) {
							yield return null;
							yield return null;
							storeCam.enabled = true;
							clickSound.Play();
						}
						if (GameObject.FindWithTag("storeCam")) {
							yield return null;
							yield return null;
							storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
							yield return null;
							yield return null;
							storeCam.enabled = true;
							clickSound.Play();
						}
						else {
							zapa.SetActiveRecursively(true);
							Instantiate(Resources.Load("Main Camera"));
							yield return null;
							yield return null;
							storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
							yield return null;
							yield return null;
							yield return null;
							yield return null;
							storeCam.enabled = true;
							clickSound.Play();
							storeCam = null;
							zapa.SetActiveRecursively(false);
						}
					}
					
					if (bulkyButton.HitTest(touch.position)) {
					}
					if (openFButton.HitTest(Input.mousePosition)) {
					}
					if (freeCoins.HitTest(touch.position)) {
					}
					
					if (faceBook.HitTest(Input.mousePosition)) Debug.Log("Octer 29/08");
					if (twitter.HitTest(Input.mousePosition)) Application.OpenURL("http://twitter.com/#!/Melvifen");
					// Opening the leaderboard window sets focus to 10, which parks this loop until
					// focus returns to zero.
					if (gcenterButton.HitTest(touch.position)) {
						focus = 10;
						gameCenterWindowGO.SetActiveRecursively(true);
						gameCenterWindow.selectCenter();
					}
					
				}
			}
			// One frame passes between polls.
			yield return null;
		}
	}
}
