/*
 * Runs a pause menu that polls input each frame, raycasts it against resume, restart, main-menu
 * and store colliders on the GUI camera, and acts on the first one hit. Start caches the cameras,
 * the click sound and, when one exists, the global score object. mUpdate must run after Start: it
 * fills the current and best distance labels, then starts the mouse or touch coroutine for the
 * platform. Resuming hides the menu, restores time scale and volume, re-enables the in-game pause
 * button and energy bar, and deactivates every child of this object. The shared loop flag ends the
 * coroutine and gates desActivatePause.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseMenuUNL : MonoBehaviour {

	#region Variables
	/// <summary>
	/// Set true when an input coroutine starts and false on any resume, restart or menu choice; the
	/// polling loop exits at its next check once it is false, and desActivatePause does nothing
	/// while it is false.
	/// </summary>
	bool loop;
	public Collider menuCollider;
	public Collider reiniciarCollider;
	public Collider runCollider;
	public Collider storeCollider;
	public Renderer renderPause;
	public Renderer barraEnergy;
	public Collider colliderPause;
	/// <summary>
	/// True only on iPhone and Android players; mUpdate uses it to start touchUpdate instead of
	/// mouseUpdate.
	/// </summary>
	bool isMobile;
	Animation anim;
	/// <summary>
	/// True only when an object tagged ScoreGlobalUNL exists at Start; otherwise mUpdate leaves
	/// both distance labels untouched and globalScoreUNL stays null.
	/// </summary>
	bool isGlobalMode;
	scoreGlobalUNL globalScoreUNL;
	bool isCKJ;
	Font CKJFont;
	public UILabel maxDistance;
	public UILabel currentDistance;
	MissionsTexts textMissions;
	public AudioSource clickSound; 
	Camera cam2d;
	Camera storeCam;
	/// <summary>
	/// Records whether a storeCam-tagged object existed at Start; the store branch still looks the
	/// tag up again on each press.
	/// </summary>
	bool isStoreAvalible;
	CameraRunnerUnl camRunner;
	public Animation loading;
	#endregion

	#region Start
	public virtual void Start () {
		// Start assumes objects tagged clickSound, GUICam and RailCam exist; FindGameObjectWithTag
		// returns null for a missing tag, so the chained GetComponent call would fail.
		clickSound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
		if(GameObject.FindWithTag("storeCam")){
			isStoreAvalible = true;
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		}
		cam2d = (Camera)GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera));
		camRunner = (CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
		textMissions = (MissionsTexts)transform.GetComponent(typeof(MissionsTexts));
		isMobile = false;
		if(Application.platform == RuntimePlatform.IPhonePlayer){isMobile = true;}
		if(Application.platform == RuntimePlatform.Android){isMobile = true;}
		
		anim = (Animation)(transform.GetComponent(typeof(Animation)));
		GameObject globalScoreObj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScoreObj)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalScoreObj.GetComponent(typeof(scoreGlobalUNL));
		}
	}
	#endregion

	#region Update
	public virtual void mUpdate () {
		if(isGlobalMode)
		{
			// The run distance is truncated to whole units and shown with a dot before its last
			// three digits, padded with zeros: 7 gives "0.007 M", 45 "0.045 M", 250 "0.250 M",
			// 1234 "1.234 M". Five or more digits get no dot, so 12345 shows "12345 M".
			int distance = (int)camRunner.distanceRunned;
			string distanceS = distance.ToString();
			if(distanceS.Length == 1){distanceS = "0.00" + distanceS;}
			if(distanceS.Length == 2){distanceS = "0.0" + distanceS;}
			if(distanceS.Length == 3){distanceS = "0." + distanceS;}
			if(distanceS.Length == 4){distanceS = distanceS.Insert(1,".");}
			distanceS = distanceS.Insert(distanceS.Length," M");
			currentDistance.text = distanceS;
			
			// The best distance is picked by world index; any mundoToLoad other than 1, 2 or 3
			// leaves distance holding the current run's value, so the max label repeats it.
			if(globalScoreUNL.mundoToLoad == 1){distance = globalScoreUNL.maxDistance01;}
			if(globalScoreUNL.mundoToLoad == 2){distance = globalScoreUNL.maxDistance02;}
			if(globalScoreUNL.mundoToLoad == 3){distance = globalScoreUNL.maxDistance03;}
			
			distanceS = distance.ToString();
			if(distanceS.Length == 1){distanceS = "0.00" + distanceS;}
			if(distanceS.Length == 2){distanceS = "0.0" + distanceS;}
			if(distanceS.Length == 3){distanceS = "0." + distanceS;}
			if(distanceS.Length == 4){distanceS = distanceS.Insert(1,".");}
			distanceS = distanceS.Insert(distanceS.Length," M");
			maxDistance.text = distanceS;
			
		}
		// Each call starts a new coroutine, and every running one reads and writes the same loop
		// field.
		loading.transform.renderer.enabled = false;
		if (isMobile){StartCoroutine(touchUpdate());}else{StartCoroutine(mouseUpdate());}
	}
	#endregion

	#region Mouse
	public virtual IEnumerator mouseUpdate () {
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		int count = Input.touchCount;
		Touch touch = new Touch();
		
		loop = true;
		// Polling starts only on the third frame after the coroutine begins.
		yield return null;
		yield return null;
		
		while(loop)
		{
			// While the store camera has replaced the GUI camera, all menu input, Escape included,
			// is ignored until cam2d is enabled again.
			while(cam2d.enabled == false){
				yield return null;
			}
			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				float oldTime = Time.realtimeSinceStartup;	
				// At a speed of 1000000 the hide animation ends almost at once. The one-second
				// wait is measured with realtimeSinceStartup, so it advances whatever
				// Time.timeScale is, and timeScale is set back to 1 only after it.
				anim["unShowPause"].speed = 1000000;
				anim.Play("unShowPause");
				float newTime = Time.realtimeSinceStartup;
				while(newTime - oldTime < 1){newTime = Time.realtimeSinceStartup;yield return null;}
				
				Time.timeScale = 1;
				AudioListener.volume = 1;
				renderPause.enabled = true;
				barraEnergy.enabled = true;
				colliderPause.enabled = true;
				Transform child;
				// Enumerating a Transform yields its direct children; each subtree is deactivated,
				// while this object itself stays active.
				foreach (var child2 in transform)
				{
					child = child2 as Transform;
					desactivateChild(child);
				}
				loop = false;
			}
			
			// Per click, only the first collider hit is handled, checked in the order run,
			// restart, menu, store.
			if(Input.GetMouseButtonDown(0))
			{
				ray = cam2d.ScreenPointToRay(Input.mousePosition);
				// Each collider counts as hit only within 100 units along the GUI camera ray.
				if (runCollider.Raycast (ray, out hit, 100.0f))
				{
					float oldTime = Time.realtimeSinceStartup;	
					anim["unShowPause"].speed = 1000000;
					anim.Play("unShowPause");
					float newTime = Time.realtimeSinceStartup;
					while(newTime - oldTime < 1){newTime = Time.realtimeSinceStartup;yield return null;}
					
					Time.timeScale = 1;
					AudioListener.volume = 1;
					renderPause.enabled = true;
					barraEnergy.enabled = true;
					colliderPause.enabled = true;
					Transform child;
					foreach (var child2 in transform)
					{
						child = child2 as Transform;
						desactivateChild(child);
					}
					loop = false;
				}
				else if (reiniciarCollider.Raycast (ray, out hit, 100.0f))
				{	
					//loading
					loading.transform.renderer.enabled = true;
					loading["zapatilla_conductor"].speed = 1000000;
					loading.Play("zapatilla_conductor");
					
					AudioListener.volume = 1;
					
					clickSound.Play();
					// The scene reset waits until the click sound finishes. resetScene gets true
					// here for restart and false in the menu branch. Time.timeScale is not touched
					// in either branch.
					while(clickSound.isPlaying){yield return null;}
					renderPause.enabled = true;
					barraEnergy.enabled = true;
					colliderPause.enabled = true;
					while(clickSound.isPlaying){yield return null;}
					loop = false;
					((MenuGUI)GameObject.FindGameObjectWithTag ("GUI_menu").GetComponent(typeof(MenuGUI))).resetScene(true);
				}
				else if (menuCollider.Raycast (ray, out hit, 100.0f))
				{	
					//loading
					loading.transform.renderer.enabled = true;
					loading["zapatilla_conductor"].speed = 1000000;
					loading.Play("zapatilla_conductor");
					AudioListener.volume = 1;
					clickSound.Play();
					while(clickSound.isPlaying){yield return null;}
					renderPause.enabled = true;
					barraEnergy.enabled = true;
					colliderPause.enabled = true;
					loop = false;
					((MenuGUI)GameObject.FindGameObjectWithTag ("GUI_menu").GetComponent(typeof(MenuGUI))).resetScene(false);
				}
				else if(storeCollider.Raycast (ray, out hit, 100.0f))
				{
					// When a store camera was found at Start, it is enabled here. The tag lookup
					// below then runs as well whenever the object still exists, enabling the
					// camera and playing the click again.
					if(isStoreAvalible){
						yield return null;
						yield return null;
						storeCam.enabled = true;
						cam2d.enabled = false;
						clickSound.Play();
					}
					if(GameObject.FindWithTag("storeCam")){
						yield return null;
						yield return null;
						storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
						yield return null;
						yield return null;
						storeCam.enabled = true;
						cam2d.enabled = false;
						clickSound.Play();
					}
					else{
						//loading
						loading.transform.renderer.enabled = true;
						loading["zapatilla_conductor"].speed = 1000000;
						loading.Play("zapatilla_conductor");
						clickSound.Play();
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						if(GameObject.FindWithTag("storeCam")){
							storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
							storeCam.enabled = true;
							cam2d.enabled = false;
						}
						loading.transform.renderer.enabled = false;
					}
				}
			}
			yield return null;
		}
	}
	#endregion
	
	#region Touch

	/// <summary>
	/// Mirrors mouseUpdate but examines every touch in index order and acts only on those that
	/// began this frame. Setting loop false does not stop the remaining touches of that frame from
	/// being examined.
	/// </summary>
	public virtual IEnumerator touchUpdate () {
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		int count = Input.touchCount;
		Touch touch = new Touch();
		
		loop = true;
		yield return null;
		yield return null;
		
		while(loop)
		{
			while(cam2d.enabled == false){
				yield return null;
			}
			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				float oldTime = Time.realtimeSinceStartup;	
				anim["unShowPause"].speed = 1000000;
				anim.Play("unShowPause");
				float newTime = Time.realtimeSinceStartup;
				while(newTime - oldTime < 1){newTime = Time.realtimeSinceStartup;yield return null;}
				
				Time.timeScale = 1;
				AudioListener.volume = 1;
				renderPause.enabled = true;
				barraEnergy.enabled = true;
				colliderPause.enabled = true;
				Transform child;
				foreach (var child2 in transform)
				{
					child = child2 as Transform;
					desactivateChild(child);
				}
				loop = false;
			}
			
			if(Input.touchCount > 0)
			{
				for(var i = 0; i < Input.touchCount; i++)
				{
					touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began)
					{
						// Touch positions are in screen pixels, the same space ScreenPointToRay
						// takes for mouse input.
						ray = cam2d.ScreenPointToRay(touch.position);
						if (runCollider.Raycast (ray, out hit, 100.0f))
						{
							float oldTime = Time.realtimeSinceStartup;	
							anim["unShowPause"].speed = 1000000;
							anim.Play("unShowPause");
							float newTime = Time.realtimeSinceStartup;
							while(newTime - oldTime < 1){newTime = Time.realtimeSinceStartup;yield return null;}
							
							Time.timeScale = 1;
							AudioListener.volume = 1;
							renderPause.enabled = true;
							barraEnergy.enabled = true;
							colliderPause.enabled = true;
							Transform child;
							foreach (var child2 in transform)
							{
								child = child2 as Transform;
								desactivateChild(child);
							}
							loop = false;
						}
						else if (reiniciarCollider.Raycast (ray, out hit, 100.0f))
						{
							
							//loading
					loading.transform.renderer.enabled = true;
					loading["zapatilla_conductor"].speed = 1000000;
					loading.Play("zapatilla_conductor");
							
							AudioListener.volume = 1;
							
							clickSound.Play();
							// Unlike the mouse path, the pause renderer, energy bar and pause
							// collider are re-enabled before waiting for the click sound to end.
							renderPause.enabled = true;
							barraEnergy.enabled = true;
							colliderPause.enabled = true;
							while(clickSound.isPlaying){yield return null;}
								loop = false;
								((MenuGUI)GameObject.FindGameObjectWithTag ("GUI_menu").GetComponent(typeof(MenuGUI))).resetScene(true);
						}
						else if (menuCollider.Raycast (ray, out hit, 100.0f))
						{	
							//loading
					loading.transform.renderer.enabled = true;
					loading["zapatilla_conductor"].speed = 1000000;
					loading.Play("zapatilla_conductor");
							
							AudioListener.volume = 1;
							clickSound.Play();
							
							while(clickSound.isPlaying){yield return null;}
							
							renderPause.enabled = true;
							barraEnergy.enabled = true;
							colliderPause.enabled = true;

							loop = false;
							((MenuGUI)GameObject.FindGameObjectWithTag ("GUI_menu").GetComponent(typeof(MenuGUI))).resetScene(false);
						}
						else if(storeCollider.Raycast (ray, out hit, 100.0f))
						{
							if(isStoreAvalible){
								yield return null;
								yield return null;
								storeCam.enabled = true;
								cam2d.enabled = false;
								clickSound.Play();
							}
							if(GameObject.FindWithTag("storeCam")){
								yield return null;
								yield return null;
								storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
								yield return null;
								yield return null;
								storeCam.enabled = true;
								cam2d.enabled = false;
								clickSound.Play();
							}
							else{
								//loading
					loading.transform.renderer.enabled = true;
					loading["zapatilla_conductor"].speed = 1000000;
					loading.Play("zapatilla_conductor");
								clickSound.Play();
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								yield return null;
								if(GameObject.FindWithTag("storeCam")){
									storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
									storeCam.enabled = true;
									cam2d.enabled = false;
								}
								loading.transform.renderer.enabled = false;
							}
						}
					}
				}
			}
			yield return null;
		}
	}
	#endregion

	#region desactiveChild
	/// <summary>
	/// Recurses depth-first, so each child subtree is deactivated before its parent, using the
	/// legacy active property; the passed Transform is always deactivated too.
	/// </summary>
	public virtual void desactivateChild(Transform parent)
	{	
		Transform child;
		foreach (var child2 in parent)
		{
			child = child2 as Transform;
			desactivateChild(child);
		}
		parent.gameObject.active = false;
	}
	#endregion
	/// <summary>
	/// Performs the same resume as the run button but without the hide animation or the one-second
	/// wait. The loop guard makes a second call a no-op, and clearing loop lets the running
	/// coroutine leave its while loop at its next check.
	/// </summary>
	public virtual void desActivatePause()
	{   if(!loop){return;}
		
		Time.timeScale = 1;
		AudioListener.volume = 1;
		renderPause.enabled = true;
		barraEnergy.enabled = true;
		colliderPause.enabled = true;
		Transform child;
		foreach (var child2 in transform)
		{
			child = child2 as Transform;
			desactivateChild(child);
		}
		loop = false;
		return;
	}

}
