/*
 * Opens the pause menu during play when the player presses Escape or releases a press on the pause
 * button's collider. Start looks up the GUI camera, score, click sound and menu script by tag,
 * hides the pause menu's descendants and picks touch or mouse input by platform. Update then
 * routes each frame to touchUpdate or mouseUpdate. Both input paths share pauseColliderButton,
 * which records whether the current press began on the collider. Both also run the same pause
 * sequence: click sound, menu activation, lowered volume, a near-zero time scale and the menu's
 * show animation.
 */
using UnityEngine;

[System.Serializable]
public class pauseUnl : MonoBehaviour {
	
	public GameObject pauseMenu;
	private Animation pauseAnim;
	public AudioSource clickSound;
	public Collider pauseCollider;
	public Renderer barraEnergy;
	/// <summary>
	/// Set when a press begins on pauseCollider and cleared when it begins elsewhere or the pause
	/// fires, so a release pauses only if the press also started on the button.
	/// </summary>
	private bool pauseColliderButton;
	private bool isMobile;
	private pauseMenuUNL scriptPause;
	private ScoreLocalUnl scoreLU;
	private Camera  cam2d;
	private MenuGUI mGUI;
	
	/// <summary>
	/// Clears the press flag and any running coroutines, then reruns Start so the lookups are
	/// repeated and the menu's children are hidden again.
	/// </summary>
	public virtual void resetScene(){
		pauseColliderButton = false;
		isMobile = false;
		StopAllCoroutines();
		Start();
	}
	
	public virtual void Start(){
		
		
		mGUI = GameObject.FindGameObjectWithTag("GUI_menu").GetComponent( "MenuGUI" ) as MenuGUI;
			
		cam2d = GameObject.FindWithTag("GUICam").GetComponent("Camera") as Camera;
		scoreLU = GameObject.FindGameObjectWithTag("generator").GetComponent( "ScoreLocalUnl" ) as ScoreLocalUnl;
		clickSound = GameObject.FindGameObjectWithTag("clickSound").GetComponent("AudioSource") as AudioSource;
		
		// Only the children and their descendants are deactivated here; pauseMenu itself keeps its
		// active state until the pause sequence activates the whole tree.
		foreach (Transform child in pauseMenu.transform)
		{
			desactivateChild(child);
		}
		pauseAnim=pauseMenu.animation;	
		scriptPause = pauseMenu.GetComponent( "pauseMenuUNL" ) as pauseMenuUNL;
		
		isMobile = false;
		if( Application.platform == RuntimePlatform.Android )
			isMobile = true;
		
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			isMobile = true;
	}


	
	
	public virtual void Update (){
		
		if( isMobile )
			touchUpdate();
		else
			mouseUpdate();
	}
	
	public virtual void touchUpdate (){
		
		Ray ray1 = new Ray();
		RaycastHit hit1 = new RaycastHit();
		int count = Input.touchCount;
		Touch touch = new Touch();
		// Input is ignored while the GUI camera is disabled, since the rays are cast from it.
		if( !cam2d.enabled )
			return;
				
		// Escape pauses only while the game runs at normal speed and the menu GUI reports
		// inPlayModeExit, so a second Escape while paused does nothing here.
		if(Input.GetKeyUp(KeyCode.Escape) && Time.timeScale == 1 && mGUI.inPlayModeExit)
	    {		
	    	pauseColliderButton = false;			
			
			clickSound.Play();
			pauseMenu.SetActiveRecursively(true);
	    	AudioListener.volume = 0.1f;
	    	
			scoreLU.inPause = true;
			// A tiny time scale rather than zero; the show animation's speed is its inverse, 1 /
			// 0.000001 = 1,000,000, so the animation still plays at about its normal pace in real
			// time.
			Time.timeScale = 0.000001f;
			pauseAnim["pauseShow"].speed = 1 / Time.timeScale;
			pauseAnim.Play("pauseShow");
			// Hides this button's renderer and collider so it can't be pressed again while paused;
			// scriptPause.mUpdate runs last, after the menu is active.
			renderer.enabled = false;
			pauseCollider.enabled = false;
			scriptPause.mUpdate();
	    }
		// Every touch is checked: a touch that begins on the collider arms the flag, and one that
		// ends on it while armed runs the pause sequence.
		for (int i=0; i<Input.touchCount; i++){
			touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began) {
				ray1 = cam2d.ScreenPointToRay(touch.position);
				if(pauseCollider.Raycast(ray1, out hit1, 100.0f))
					pauseColliderButton = true;
				else
					pauseColliderButton = false;
			}			
			if (touch.phase == TouchPhase.Ended) {
				ray1 = cam2d.ScreenPointToRay(touch.position);
				if (pauseCollider.Raycast(ray1, out hit1, 100.0f) && pauseColliderButton) {
						pauseColliderButton = false;
						
						clickSound.Play();
						pauseMenu.SetActiveRecursively(true);
				    	AudioListener.volume = 0.1f;
				    	
						scoreLU.inPause = true;
						Time.timeScale = 0.000001f;
						pauseAnim["pauseShow"].speed = 1 / Time.timeScale;
						pauseAnim.Play("pauseShow");
						renderer.enabled = false;
						pauseCollider.enabled = false;
						scriptPause.mUpdate();
					}
			}			
		}
	}
	
	public virtual void mouseUpdate (){
		if( !cam2d.enabled )
			return;
		
		Ray ray1 = new Ray();
		RaycastHit hit1 = new RaycastHit();
			
		int count = Input.touchCount;
		
		if(Input.GetKeyUp(KeyCode.Escape) && Time.timeScale == 1 && mGUI.inPlayModeExit)
	    {		
	    	pauseColliderButton = false;			
			
			clickSound.Play();
			
			pauseMenu.SetActiveRecursively(true);
	    	AudioListener.volume = 0.1f;
	    	
			scoreLU.inPause = true;
			Time.timeScale = 0.000001f;
			pauseAnim["pauseShow"].speed = 1 / Time.timeScale;
			pauseAnim.Play("pauseShow");
			renderer.enabled = false;
			pauseCollider.enabled = false;
			scriptPause.mUpdate();
	    }
		// A left click arms the flag when pressed over the collider; releasing over it while armed
		// pauses, so pressing off the button and releasing on it does nothing.
		if (Input.GetMouseButtonDown(0)) {
			ray1 = cam2d.ScreenPointToRay(Input.mousePosition);
			if(pauseCollider.Raycast(ray1, out hit1, 100.0f))
				pauseColliderButton = true;
			else
				pauseColliderButton = false;
		}			
		if (Input.GetMouseButtonUp(0)) {
			ray1 = cam2d.ScreenPointToRay(Input.mousePosition);
			if(pauseCollider.Raycast(ray1, out hit1, 100.0f))
				if (pauseColliderButton) {
					pauseColliderButton = false;
					clickSound.Play();
					pauseMenu.SetActiveRecursively(true);
			    	AudioListener.volume = 0.1f;
			    	
					scoreLU.inPause = true;
					Time.timeScale = 0.000001f;
					pauseAnim["pauseShow"].speed = 1 / Time.timeScale;
					pauseAnim.Play("pauseShow");
					renderer.enabled = false;
					pauseCollider.enabled = false;
					scriptPause.mUpdate();
				}
		}
	}
	/// <summary>
	/// Depth-first, so each descendant is deactivated before its parent, ending with the given
	/// transform.
	/// </summary>
	public virtual void desactivateChild ( Transform  parent  ){
		foreach (Transform child in parent)
		{
			desactivateChild(child);
		}
		parent.gameObject.active = false;
	}
}
