/*
 * Runs a persistent gallery overlay with three tabs: character, bike and custom. The overlay opens
 * and closes when other code toggles storeCam.enabled. Update compares that flag against the once
 * latch to detect a change. On opening, it disables every other enabled camera and remembers them,
 * then shows the character tab. On closing, it restores those cameras. While the overlay is open,
 * mouse releases are raycast against individual colliders to switch tabs, close, or hand off to
 * the realStoreCam popup. Update does nothing while that popup camera is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


	[Serializable]
	public class galeryUnlimited : MonoBehaviour {

		public Camera storeCam;
		public Camera realStoreCam;
		public GameObject storeChild;
		
		/// <summary>
		/// This is the open/closed latch: 1 means the opening has been handled (and is also the
		/// start value), -1 means the closing has been handled.
		/// </summary>
		private	int once;
		
		public Animation initAnim;
		
		/// <summary>
		/// Holds the cameras disabled when the gallery opens; they are re-enabled and cleared on
		/// close, so this list is empty whenever the gallery is closed.
		/// </summary>
		private List<Camera> activeCams;
		
		public GameObject bikeGallery;
		public GameObject charGallery;
		public GameObject capGallery;
		
		public Collider charCollider;
		public Collider bikeCollider;
		public Collider customCollider;
		public Collider backCollider;
		public Collider moreCoinsCollider;
		public GameObject bikeCam;
		public GameObject charCam;
		public GameObject customCam;
		/// <summary>
		/// Seconds since the gallery opened, capped near 0.5; clicks are ignored until it reaches
		/// 0.4.
		/// </summary>
		private float mTime;
		private scoreGlobalUNL globalScoreUNL;
		
	
	  public void Awake (){
       // The gallery survives scene loads, so its latch and camera list carry across scenes.
       DontDestroyOnLoad(transform.gameObject);
	  
	  
	  
	   GameObject Global = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// Without the global score object the whole gallery is deactivated and Awake returns
		// before any field below is set.
		if(!Global)
		{
		 gameObject.SetActiveRecursively(false); return;
		 }
		else
		{
		
		globalScoreUNL = Global.GetComponent<scoreGlobalUNL>();
		
		}

      storeCam.enabled = false;
      
      // Starting with once at 1 and storeCam disabled makes the first Update take the close
      // branch, which hides storeChild and sets once to -1, ready to detect the first opening.
      once=1;
      
      storeChild.SetActiveRecursively(false);
      
      activeCams=new List<Camera>();
     
     
      }
    public void OnDisable (){
    	   
       }
  
    public void Update (){
    	
    // While the popup store camera is enabled, the gallery ignores input and state changes until
    // that camera is turned off.
    if(realStoreCam.enabled==true) return;
    

    // This detects an opening: storeCam was enabled elsewhere while the latch still reads closed.
    if(storeCam.enabled == true && once==-1)
     {
       
            storeChild.SetActiveRecursively(true);
            initAnim.gameObject.SetActiveRecursively(true);
            initAnim.Play();
            storeCam.enabled=true;
      	  
      // Every enabled camera other than storeCam is recorded and disabled, so only the gallery
      // renders. Cameras that were already off are disabled but not recorded, so closing does not
      // turn them on.
      Camera[] allCams = FindObjectsOfType(typeof(Camera)) as Camera[];
      foreach (Camera cam in allCams) 
      {
       if(cam!=storeCam) 
       {
       
       if(cam.enabled==true) activeCams.Add(cam);
       cam.enabled=false;
       }
      
      }
      
      charGallery.SetActiveRecursively(true);
      // Start is called directly after activation so the character gallery rebuilds each time the
      // overlay opens.
      charGallery.GetComponent<pjChar_gallery>().Start();
      
      
      capGallery.SetActiveRecursively(false);
      bikeGallery.SetActiveRecursively(false);
      
      bikeCam.SetActiveRecursively(false);
      charCam.SetActiveRecursively(true);
      customCam.SetActiveRecursively(false);
      (charCam.GetComponent(typeof(Camera)) as Camera).enabled = true;

       storeCam.enabled=true;
      
      mTime=0;
      // Setting the latch to 1 stops this branch from repeating on the next frame while storeCam
      // stays on.
      once=1;
     
     
     
     }
     else if(storeCam.enabled == false && once==1)
     {
       
       // This is the close branch. It runs when storeCam was turned off (by Escape, the back
       // collider or other code) while the latch reads open.
       storeChild.SetActiveRecursively(false);
     
        foreach(Camera cam in activeCams)
       {
       cam.enabled=true;
       }
       
       activeCams.Clear();
       storeCam.enabled=false;
       
       
       
       mTime=0;
       once=-1;

     }
     
    // The time only accumulates while open. For example, at 60 frames per second the 0.4 threshold
    // is passed after about 24 frames.
    if(mTime<0.5f && storeCam.enabled == true) mTime+=Time.deltaTime;
     
     if(Input.GetKeyUp (KeyCode.Escape))
   	   {
   	   GameObject.FindGameObjectWithTag("backSound").GetComponent<AudioSource>().Play();
   	   // Disabling storeCam here leaves the actual teardown to the close branch on the next frame.
   	   storeCam.enabled = false;
   	   }
   	   
      if (Input.GetMouseButtonUp (0)) 
	   {
	    if(storeCam.enabled==false) return;
	    
	    // This stops the mouse release that opened the gallery from also activating a tab in the
	    // same gesture.
	    if(mTime<0.4f) return;
	     
	     Ray ray = storeCam.ScreenPointToRay (Input.mousePosition);
	     RaycastHit hit;
	     
	     
	     
	     // Collider.Raycast tests only this collider within 1000 units, and each check below is
	     // independent, so overlapping colliders can all react to one click.
	     if(charCollider.Raycast(ray,out hit,1000))
	     {
	     GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
	     
	     	// The click sound always plays, but the tab only switches if it is not already
	     	// showing.
	     	if(charGallery.active==false)
	     	{
	     	
	     	charGallery.SetActiveRecursively(true);
	     	capGallery.SetActiveRecursively(false);
	     	bikeGallery.SetActiveRecursively(false);
	     	
	     	bikeCam.SetActiveRecursively(false);
      		charCam.SetActiveRecursively(true);
      		customCam.SetActiveRecursively(false);
      		(charCam.GetComponent(typeof(Camera)) as Camera).enabled = true;
      		
      		// The pending character choice is reset to the currently selected one whenever this
      		// tab is entered; the bike and custom tabs do the same for their own values.
      		globalScoreUNL.want_selectedCharacter = globalScoreUNL.selectedCharacter;
	     	
	     	}
	     
	     }
	     
	     if(bikeCollider.Raycast(ray,out hit,1000))
	     {
	     GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
	     	if(bikeGallery.active==false)
	     	{
	     	
		     	charGallery.SetActiveRecursively(false);
		     	capGallery.SetActiveRecursively(false);
		     	bikeGallery.SetActiveRecursively(true);
		     	
		     	bikeCam.SetActiveRecursively(true);
	      		(bikeCam.GetComponent(typeof(Camera)) as Camera).enabled = true;
	      		charCam.SetActiveRecursively(false);
	      		customCam.SetActiveRecursively(false);
	      		      		
	      		globalScoreUNL.want_selectedBike = globalScoreUNL.selectedBike;
	     	
	     	}
	     }
	     
	       if(customCollider.Raycast(ray,out hit,1000))
	     {
	     
	     GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
	     
	     	if(capGallery.active==false)
	     	{
	     	charGallery.SetActiveRecursively(false);
	     	capGallery.SetActiveRecursively(true);
	     	bikeGallery.SetActiveRecursively(false);
	     	
	     	bikeCam.SetActiveRecursively(false);
      		charCam.SetActiveRecursively(false);
      		customCam.SetActiveRecursively(true);
      		(customCam.GetComponent(typeof(Camera)) as Camera).enabled = true;
      		
      		globalScoreUNL.want_selectedCustom = globalScoreUNL.selectedCustom;
	     	}
	     }
	     
	     
	     if(backCollider.Raycast(ray,out hit,1000))
	     {
	     GameObject.FindGameObjectWithTag("backSound").GetComponent<AudioSource>().Play();
	     storeCam.enabled = false;
	     }
	     
	       // This opens the popup store over the gallery; from the next frame Update returns early
	       // until realStoreCam is disabled again.
	       if(moreCoinsCollider.Raycast(ray,out hit,1000))
	     {
	     realStoreCam.gameObject.GetComponent<storeUnlimited>().openAsPopUp = true;
	     realStoreCam.enabled=true;
	     
	     GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
	     }
	     
       }
       
       
        
    }
	
	 /// <summary>
	 /// This opens the popup store the same way as the more-coins collider, but without a click
	 /// sound or any open-state check.
	 /// </summary>
	 public void showCoins () {
	 realStoreCam.gameObject.GetComponent<storeUnlimited>().openAsPopUp = true;
	     realStoreCam.enabled=true;
	}
	}
