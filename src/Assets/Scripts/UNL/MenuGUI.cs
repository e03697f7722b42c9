/*
 * Runs the main menu and the hand-off into play. Start sets up the menu camera and buttons and
 * looks up optional overlay cameras by tag. Update turns a left click into raycasts against the
 * tap-to-play collider and the menu buttons, ignoring clicks while the about dialog or an overlay
 * camera is showing. A tap on play starts unlButton, which hides the menu, starts the gameplay
 * components in a fixed order and switches cameras over several seconds. resetScene puts every
 * component back, stops this script's coroutines and re-runs Start, optionally going straight back
 * into play.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuGUI : MonoBehaviour
{
	public Transform targetCam;
	public Camera gameCamera;
	public Camera gui_ingameCamera;
	public Camera pinataCamera;
	public Camera guiMenuCamera;
	public Camera mMissionScreen;
	public GameObject missionsButton;
	public GameObject galeryButton;
	public GameObject storeButton;
	
	
	public GUITexture faceButton;
	public GUITexture creditsButton;
	public GUITexture gameButton;
	
	public Collider tapToPlayCollider;
	public AudioSource yuhuSound;
	public AudioSource mirarSound;
	
	public RandomLevel02 genR;
	public FoxfRunnerUnl foxR;
	public CameraRunnerUnl camR;
	public FollowNodeUnl followR;
	public musicUnl musicR;
	public EnergyUnl energyR;
	public AnimationFoxUnl animR;
	public pauseUnl pauseR;
	public extralifeSingleUse extraR;
	public ColocaPowerUP colocaPUR;
	public boost01SingleUse single1R;
	public boost01SingleUse single2R;
	public FoxChocaCon foxChocaR;
	public ScoreLocalUnl localScore;
	public gameOverWin mGameOverWin;
	public coinsCount coinsR;
	public GameObject coinsGO;
	public GameObject distanceGO;
	public DistanceRunned distanceR;
	public GameObject barraEnergy;
	public GameObject baseTracks;
	
	/// <summary>
	/// Set once play begins so that LateUpdate keeps the menu camera aimed at targetCam; cleared by
	/// resetScene.
	/// </summary>
	private bool look_at = false;
	/// <summary>
	/// While true, Update ignores all input; set one frame into unlButton and cleared by Start and
	/// resetScene.
	/// </summary>
	private bool dontUpdate = false;
	/// <summary>
	/// Layers the game and in-game GUI cameras had at Start, put back by waitForStore.
	/// </summary>
	private int oldLayerGC = 0;
	private int oldLayerGUI_ingame = 0;
	private int oldLayerPinata = 0;
	
	/// <summary>
	/// Looked up by tag in Start and left null when no tagged object exists; Update checks each for
	/// null before reading it.
	/// </summary>
	private Camera storeCam;
	private Camera galeryCam;
	private Camera creditCam;
	public GameObject empty;
	
	public Bouillon perseguidor;

	public GameObject plano1_1MainMenu;
	public GameObject tuto_Assets;
	
	public bool inPlayMode;
	public bool inPlayModeExit;
	
	public Camera exitCam;
	
	public GameObject diaAbout;
	
	// Use this for initialization
	public virtual void Start ()
	{
		
		Time.timeScale = 1;
		
		guiMenuCamera.transform.LookAt(targetCam);
		
		
		gameCamera.enabled = false;
		gui_ingameCamera.enabled = false;
		guiMenuCamera.enabled = true;
		oldLayerGC = gameCamera.gameObject.layer;
		oldLayerGUI_ingame = gui_ingameCamera.gameObject.layer;
		
		
		missionsButton.active = true;
		missionsButton.SetActiveRecursively(true);
		galeryButton.SetActiveRecursively(true);
		storeButton.SetActiveRecursively(true);	
		
		faceButton.active = true;
		creditsButton.active = false;
		gameButton.active = true;
	
		
		dontUpdate = false;
		
		GameObject sAux = GameObject.FindWithTag("storeCam");
		if(sAux) storeCam = GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera)) as Camera;
		sAux = GameObject.FindWithTag("galeriCam");
		if(sAux) galeryCam = GameObject.FindWithTag("galeriCam").GetComponent(typeof(Camera)) as Camera;
		sAux = GameObject.FindWithTag("creditsWin");
		if(sAux) creditCam = GameObject.FindWithTag("creditsWin").GetComponent(typeof(Camera)) as Camera;
		
	}
	
	/// <summary>
	/// Timeline after the tap: one frame, then 2.1 s of scaled time before gameplay starts, 0.2 s
	/// more until inPlayMode, 1.8 s more until the game camera replaces the menu camera, and a
	/// final second before the HUD is shown again.
	/// </summary>
	public virtual IEnumerator unlButton ()
	{
		baseTracks.SetActiveRecursively(false);
		
		missionsButton.active = false;
		missionsButton.SetActiveRecursively(false);
		galeryButton.SetActiveRecursively(false);
		storeButton.SetActiveRecursively(false);	
		
		faceButton.active = false;
		creditsButton.active = false;
		gameButton.active = false;
		
		yield return null;
		
		// Set only after the one-frame yield, so later clicks are ignored from then on.
		dontUpdate = true;
		
		
		
		animR._PreStart();
		inPlayModeExit=true;
		yield return new WaitForSeconds(2.1f);
		
		gui_ingameCamera.enabled = true;
		// Coroutines started here belong to this MenuGUI, so StopAllCoroutines in resetScene halts
		// them as well.
		StartCoroutine(energyR._Start());
		foxR._Start();
		camR._Start();
		followR._Start();
		musicR._Start();
		animR._Start();
		StartCoroutine(single1R._Start());
		StartCoroutine(single2R._Start());
		
		
		perseguidor._Start();
		
		
		mGameOverWin.setInitialMission();
		
		coinsGO.SetActiveRecursively(true);
		distanceGO.SetActiveRecursively(true);
		barraEnergy.SetActiveRecursively(true);
		
		look_at = true;
		yield return new WaitForSeconds(0.2f);
		
		inPlayMode=true;
		yield return new WaitForSeconds(1.8f);
		
		gameCamera.enabled = true;
		guiMenuCamera.enabled = false;
		
		
		

		yield return new WaitForSeconds(1);
		
		coinsGO.SetActiveRecursively(true);
		distanceGO.SetActiveRecursively(true);
		barraEnergy.SetActiveRecursively(true);
		gui_ingameCamera.enabled = true;
	}
	
	public virtual void LateUpdate ()
	{
		// Re-aims the menu camera at targetCam every frame once look_at is set, after that frame's
		// Update calls have run.
		if(look_at) 
			guiMenuCamera.transform.LookAt(targetCam);
	}
	
	public virtual void  Update ()
	{
		bool activeCam = true;
		if(dontUpdate) 
			return;
	
		if(Input.GetMouseButtonUp(0)) {
			
			// Any open overlay swallows the click: the about dialog, or an enabled store, gallery,
			// credits, mission or exit camera. A camera that was not found is skipped.
			if(diaAbout.activeSelf) return;
			
			if(storeCam && storeCam.enabled == activeCam) return;
			if(galeryCam && galeryCam.enabled == activeCam ) return;
			if(creditCam && creditCam.enabled == activeCam ) return;
			
			if(mMissionScreen && mMissionScreen.enabled == activeCam ) return;
			if(exitCam && exitCam.enabled == activeCam) return;
				
			Ray r = guiMenuCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			// The button tests are separate ifs, not else-if, so a single click is checked against
			// every button in turn.
			if(tapToPlayCollider.Raycast(r,out hit,  1000)) {
				
		
				
				GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
				
				GameObject sg = GameObject.FindGameObjectWithTag("ScoreGlobalUNL") ;
				if(sg)
				{
					scoreGlobalUNL score_g = sg.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
				}
	
				StartCoroutine(unlButton());
				
			}
			// Opening an overlay stops the menu plane's animation and shows the plane in opaque
			// black.
			if(missionsButton.collider.Raycast(r,out hit,  1000)) {
				mMissionScreen.enabled = true;
				plano1_1MainMenu.animation.Stop();
				plano1_1MainMenu.renderer.material.color = new Color(0,0,0,1);
				plano1_1MainMenu.GetComponent<MeshRenderer>().enabled = true;
				GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
			}
			if(galeryButton.collider.Raycast(r,out hit,  1000)) {
				galeryCam.enabled = true;
				plano1_1MainMenu.animation.Stop();
				plano1_1MainMenu.renderer.material.color = new Color(0,0,0,1);
				plano1_1MainMenu.GetComponent<MeshRenderer>().enabled = true;
				
				Debug.Log("plano 1_1 active");
				
				GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
				
			}
			if(storeButton.collider.Raycast(r,out hit,  1000)) {
				storeCam.enabled = true;
				plano1_1MainMenu.animation.Stop();
				plano1_1MainMenu.renderer.material.color = new Color(0,0,0,1);
				plano1_1MainMenu.GetComponent<MeshRenderer>().enabled = true;
				GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
				
			}
			
			
			if(faceButton.HitTest( Input.mousePosition ))
				Debug.Log("Zalvodex 29/08");
			
			if(gameButton.HitTest( Input.mousePosition )) {
            } 
		}
	}
	
	public virtual void  retrevingScore ( UnityEngine.SocialPlatforms.IScore[] scores   ){
		
		foreach(UnityEngine.SocialPlatforms.IScore score in scores)
			Debug.Log( (score.userID+":")+score.value+" ");
	}
	
	public virtual void  reportScore ( bool fail   ){
		Debug.Log("se ha hecho "+fail);
	}
	
	/// <summary>
	/// Polls each frame until the store camera is disabled, then restores the menu camera, the
	/// camera layers saved in Start and the menu buttons.
	/// </summary>
	public virtual IEnumerator waitForStore ()
	{
		
		while(storeCam.enabled)
			yield return null;
		
		
		guiMenuCamera.enabled = true;
		gameCamera.gameObject.layer = oldLayerGC;
		gui_ingameCamera.gameObject.layer = oldLayerGUI_ingame;

		missionsButton.SetActiveRecursively(true);
		galeryButton.SetActiveRecursively(true);
		storeButton.SetActiveRecursively(true);	
		
		faceButton.active = true;
		creditsButton.active = false;
		gameButton.active = true;


		
	}
	
	public virtual void resetScene (bool play){
	
		inPlayMode = false;
		inPlayModeExit = false;
			
		plano1_1MainMenu.renderer.material.color = new Color(0,0,0,1);
		plano1_1MainMenu.GetComponent<MeshRenderer>().enabled = true;
		
		// Game time runs at 1% while everything is reset and returns to normal at the end.
		Time.timeScale = 0.01f;
		
		AudioSource[] asources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach(AudioSource s in asources) s.Stop();	
		
		localScore.resetScene();
		genR.resetScene();
		foxR.resetScene();
		camR.resetScene();
		followR.resetScene();
		musicR.resetScene();
		animR.resetScene();
		energyR.resetScene();
		pauseR.resetScene();
		coinsR.resetScene();
		extraR.resetScene();
		colocaPUR.resetScene();
		single1R.resetScene();
		single2R.resetScene();
		foxChocaR.resetScene();

		// The pursuer's object is reactivated before its own resetScene is called.
		perseguidor.gameObject.SetActiveRecursively(true);
		perseguidor.resetScene();

		look_at = false;
		dontUpdate = false;
		
		tuto_Assets.SetActiveRecursively(false);


		// Stopping coroutines first ends any unlButton or waitForStore still running, so they
		// cannot undo the state that Start restores next.
		StopAllCoroutines();
		Start();
		empty.SetActiveRecursively(true);
		
		Time.timeScale = 1;
		
		if(play) StartCoroutine(unlButton());
		else Debug.Log("");
		
		
		}
}
