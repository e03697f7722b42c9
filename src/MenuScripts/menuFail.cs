/*
 * Shows a failure pop-up with a single dismiss button. Enabling the object calls failInfo, which
 * raises the scroll list's focus to 10 and starts mUpdate. A touch that begins on the dismiss
 * collider, or disabling the object, sets focus back to 0 and clears isTransction.
 */
using UnityEngine;
using System.Collections;

public class menuFail : MonoBehaviour {
	
	public Collider noCollider;
	public Camera cam2d;
	
	public guiScrollList guiScroll;
	private scoreGlobalUNL globalScoreUNL;
	
	public bool isTransction;
	
	public void Start () {
		// Needs an object tagged scrollT that holds a guiScrollList; without one, the GetComponent
		// call is made on null.
		guiScroll=(guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		
		GameObject globalScoreObj=GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScoreObj){
		globalScoreUNL=(scoreGlobalUNL)globalScoreObj.GetComponent(typeof(scoreGlobalUNL));
		
		}
		((Animation)GetComponent(typeof(Animation)))["menuPopUp"].speed=1/Time.timeScale;

	}
	
	/// <summary>
	/// This reSpeed only rescales the clip against Time.timeScale and does not play it.
	/// </summary>
	public virtual void reSpeed(){((Animation)GetComponent(typeof(Animation)))["menuPopUp"].speed=1/Time.timeScale;}
	
	public virtual IEnumerator mUpdate() {
	
       
        bool loop=true;
		bool runButton=false;
		bool menuButton=false;
			
		while (loop) {
			
		while (!cam2d.enabled)
				yield return null;
			
		// Every touch that began this frame is tested, so any finger can press the button.
		for( int i=0; i<Input.touchCount; i++ ) {
				
                Touch touch = Input.GetTouch(i);
				if (touch.phase==TouchPhase.Began) {
					Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit= new RaycastHit();

					if(noCollider.Raycast (ray, out hit, 1000)){
						
						yield return null;
						yield return null;
						guiScroll.focus=0;
						isTransction=false;
						// OnDisable runs here as well and repeats the focus and flag reset.
						gameObject.SetActiveRecursively(false);
		}
					
				}
				
				
			}	
			
			yield return null;
		
		}
		
		
	}
	
	
	public virtual void failInfo () {
		reSpeed();
		// The isTransction guard stops a second mUpdate from starting while one is already
		// running.
		if(isTransction==true) return;
		guiScroll.focus=10;
		isTransction=true;

		StartCoroutine("mUpdate");
		
	}
	
	
	public virtual void OnEnable (){
		failInfo();
	}
	
	public virtual void OnDisable (){
		guiScroll.focus=0;
		isTransction=false;
	}
	
	public void Main () {}
}
