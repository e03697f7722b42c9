/*
 * Runs a yes/no exit dialog. purchase plays the pop-up animation and starts the mUpdate coroutine,
 * which polls for a mouse release over the two colliders while the 2D camera is enabled. A release
 * on yes sets yesNo, hides the dialog and asks AndroidMM to exit the app. A release on no hides
 * the dialog without exiting.
 */
using UnityEngine;
using System.Collections;

public class menuExit : MonoBehaviour {
	
	public Collider yesCollider;
	public Collider noCollider;
	public Camera cam2d;
	
	private scoreGlobalUNL globalScoreUNL;
	
	private bool isTransction;
	public bool yesNo;
	
	public void Start () {
		GameObject globalScoreObj=GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScoreObj){
			globalScoreUNL=(scoreGlobalUNL)globalScoreObj.GetComponent(typeof(scoreGlobalUNL));
			
		}
	}
	
	/// <summary>
	/// Speed is divided by Time.timeScale so the pop-up keeps its real-time pace when the game is
	/// slowed; for example, a timeScale of 0.5 gives speed 2.
	/// </summary>
	public virtual void reSpeed(){
		((Animation)GetComponent(typeof(Animation)))["menuPopUp"].speed=1/Time.timeScale;
		((Animation)GetComponent(typeof(Animation))).Play("menuPopUp");
	}
	
	public virtual IEnumerator mUpdate() {
		bool mouseUp=true;
		
		
        bool loop=true;
		bool runButton=false;
		bool menuButton=false;
			
		while (loop) {
			
			// No input is read while the 2D camera is off, so the dialog idles until it is shown.
			while (!cam2d.enabled)
				yield return null;
			
			// GetMouseButtonUp is true only on the frame the button is released, so each click is
			// handled once.
			if (Input.GetMouseButtonUp(0)==mouseUp) {
				
				Ray ray = cam2d.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit= new RaycastHit();
				
				if(yesCollider.Raycast (ray, out hit, 1000)){
					Debug.Log ("Quit");
					loop=false;
					yesNo=true;
					yield return null;
					yield return null;
					isTransction=false;
					
					yesCollider.enabled=true;
					noCollider.enabled=true;
					yield return null;
					yield return null;
					cam2d.enabled=false;
			// Deactivating the object stops its coroutines, but this step still runs on to the
			// next yield, so ExitApp below is reached.
			gameObject.SetActiveRecursively(false);
					
					Debug.Log ("Yes Quit");
					
					AndroidMM.ExitApp();
					
					
					        
				}
				
				// On this branch loop stays true, and the coroutine ends through the deactivation
				// below.
				if(noCollider.Raycast (ray, out hit, 1000)){
					yesNo=false;
					yield return null;
					yield return null;
					
				isTransction=false;
					
				yesCollider.enabled=true;
				noCollider.enabled=true;
				yield return null;
				yield return null;
				cam2d.enabled=false;
gameObject.SetActiveRecursively(false);
				
					
				}
				
				
					
			}
			yield return null;
		}
		
		
	}
	
	
	public virtual void purchase () {
		reSpeed();
		isTransction=true;
		// Starting the coroutine by name lets StopCoroutine with the same string stop it.
		StartCoroutine("mUpdate");
		
	}
	
	
	/// <summary>
	/// Clears yesNo, waits one frame, then calls Application.Quit.
	/// </summary>
	public virtual IEnumerator mCoroutineQuit() {
		yesNo=false;
		yield return null;
		Application.Quit();
	}
		
	public virtual void Update () {
		if(yesNo){
		}
	}
	
	public void Main () {}
}
