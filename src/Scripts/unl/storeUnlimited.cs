/*
 * Runs a store screen that persists across scene loads and opens whenever storeCam gets enabled.
 * Update compares storeCam.enabled with the once flag to open and close it. Enabling the camera
 * while once is -1 shows the store and, unless it opens as a pop-up, switches off every other
 * enabled camera and remembers them. Disabling it while once is 1 hides the store and turns those
 * cameras back on. Clicks through storeCam switch between two windows or close the store, and
 * Escape closes it.
 */
using UnityEngine;
 
public class storeUnlimited : MonoBehaviour
{
	public Camera storeCam;
	public GameObject storeChild;
	/// <summary>
	/// Cameras this script switched off when opening. They are re-enabled and cleared when closing.
	/// </summary>
	UnityScript.Lang.Array activeCams;
	activeP mActive;
	guiScrollList guiScroll;
	/// <summary>
	/// Boxed int state: 1 after opening or right after Awake, -1 after closing. It is compared with
	/// object.Equals, so the boxed ints are compared by value.
	/// </summary>
	object once;

    public Font CKJFont;

    public Animation initAnim;
    public GameObject win01;
    public GameObject win02;
    public Collider backCollider;
    public Collider win01Collider;
    public Collider win02Collider;
    public Collider coinsCollider;
    /// <summary>
    /// When set, the store opens on win02 without touching other cameras. The flag is reset on the
    /// next close.
    /// </summary>
    public bool openAsPopUp;

    /// <summary>
    /// Set on mouse-down over a window collider, so a window click counts only if it both starts
    /// and ends there.
    /// </summary>
    bool win01click;
    bool win02click;



	public void  Awake (){
		// Kept across scene loads. With no ScoreGlobalUNL object the whole store is deactivated.
		// Otherwise it starts closed with once = 1, so the first Update runs the close branch and
		// settles once at -1.
		DontDestroyOnLoad(transform.gameObject);
		
		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(!globalScore) gameObject.SetActiveRecursively(false);
		else{
			storeCam.enabled = false; Debug.Log("deshabilitando cam");
			
			activeCams = new UnityScript.Lang.Array();
			once = 1;
		}
	}


	public void  Update (){
        // Opening: reached when something enables storeCam while the store is closed.
        if (storeCam.enabled && object.Equals(once, -1)){
            storeChild.SetActiveRecursively(true);
            win02.SetActiveRecursively(false);
            initAnim.gameObject.SetActiveRecursively(true);
            initAnim.Play();
            if (openAsPopUp) {
                once = 1;
                win02Change();
                return;
            }
            storeCam.enabled = true;
            Camera[] cams = (Camera[])FindObjectsOfType(typeof(Camera));
			
            // Every non-store camera is switched off, but only those that were enabled are
            // remembered for restoring.
            for(int i = 0; i <cams.Length; i++) {if (cams[i] != storeCam) { if(cams[i].enabled) activeCams.Add(cams[i]); cams[i].enabled = false;}}
            storeCam.enabled = true;
			
            once = 1;
        }else if(!storeCam.enabled && object.Equals(once, 1)){ storeChild.SetActiveRecursively(false);
                                                  if (openAsPopUp) {  openAsPopUp = false;
                                                                      once = -1;
                                                                      return;
                                                                   }
                                                  foreach(Camera cam in activeCams){cam.enabled = true;} activeCams.Clear(); storeCam.enabled = false; once = -1;}


        // Press tracking. A press on the coins collider keeps the current flags; a press outside
        // all three colliders clears both.
        if (Input.GetMouseButtonDown(0) && storeCam.enabled) {
            Ray ray = storeCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (win01Collider.Raycast(ray, out hit, 1000.0f)) win01click = true;
            else if (win02Collider.Raycast(ray, out hit, 1000.0f)) win02click = true;
            else if (coinsCollider.Raycast(ray, out hit, 1000.0f)) {}
            else{ win01click = false; win02click = false; }
        }
        // Escape only disables storeCam; the close branch does the rest on the next frame.
        if(Input.GetKeyUp(KeyCode.Escape)) {
            storeCam.enabled = false;
            ((AudioSource)GameObject.FindGameObjectWithTag("backSound").GetComponent(typeof(AudioSource))).Play();
			
        }
		
        if(Input.GetMouseButtonUp(0) && storeCam.enabled) {

			
            Ray ray = storeCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (backCollider.Raycast(ray, out hit, 1000.0f)){
                storeCam.enabled = false;
                ((AudioSource)GameObject.FindGameObjectWithTag("backSound").GetComponent(typeof(AudioSource))).Play();
            }
            // All three checks run, so one release can hit several colliders. The coins collider
            // opens win02 without needing a matching press.
            if (win01Collider.Raycast(ray, out hit, 1000.0f) && win01click) { win01Change(); ((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play(); }
            if (win02Collider.Raycast(ray, out hit, 1000.0f) && win02click) { win02Change(); ((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play(); }
            if(coinsCollider.Raycast(ray,out hit, 1000.0f)) { win02Change(); ((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play(); }

        }
    }



	/// <summary>
	/// Both windows are deactivated before the chosen one is reactivated, so it is cycled off and
	/// on even if it was already shown.
	/// </summary>
	public virtual void  win01Change (){
        win01.SetActiveRecursively(false);
        win02.SetActiveRecursively(false);
        win01.SetActiveRecursively(true);
	}

    public virtual void win02Change() {
        win01.SetActiveRecursively(false);
        win02.SetActiveRecursively(false);
        win02.SetActiveRecursively(true);
    }

    /// <summary>
    /// Public entry points: goToCoins opens win02 and goToHistory opens win01.
    /// </summary>
    public virtual void goToCoins() {
        win02Change();
    }

    public virtual void goToHistory() {
        win01Change();
    }

    void  Main () {}
}
