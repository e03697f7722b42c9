using UnityEngine;

[System.Serializable]
public class BBack : ButtonGUI {
	// For infinity run preload
	private guiScrollList scrollTouch;
	private bool isGameAvalible;
	private Camera cam2d;

	private Camera storeCam;

	// audio
	AudioSource backSound;

	protected override void Start () {
		CustomStart ();

		// audio
		backSound = (AudioSource)GetComponent(typeof(AudioSource));
		
		scrollTouch = (guiScrollList)GameObject.Find("scrollTouch").GetComponent(typeof(guiScrollList));
		
		if(GameObject.FindWithTag("GUICam")){
			isGameAvalible = true;
			cam2d = (Camera)GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera));
		}
		storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
	}
	
	public override void clickMeEnd () {
        // This clicking mechanic is fixed and seems to work, only reset need
        // to be the first bit
        clickReset();
        
        backSound.Play();

        // Re-enables every camera found except those on layers 27, 29 and 30, which keep their
        // current state.
        Camera[] listCamera = FindObjectsOfType(typeof(Camera)) as Camera[];
        foreach (Camera cam in listCamera){
            if(cam.gameObject.layer != 27 && cam.gameObject.layer !=29 && cam.gameObject.layer !=30){
                cam.enabled = true;
                Debug.Log(cam.gameObject.name);
            }
              
        }

		// This runs after the loop, so the store camera ends up disabled even if the loop just
		// enabled it.
		storeCam.enabled = false;
		foreach(Transform t in storeCam.transform){
			desactivateChilds(t);
		}
	}

	// Recursive deactivation of the whole hierarchy below the given transform
	
	public override void desactivateChilds(Transform parent){
		// Children are switched off before their parent. The if skips transforms that were already
		// destroyed.
		foreach(Transform t in parent)
			if(t){
                desactivateChilds(t);
			}
		parent.gameObject.active = false;
	}
	
	public override void Main () {}
}
