/*
 * Turns the store camera into a modal view. When other code enables storeCam, the next Update
 * shows storeChild, plays initAnim and disables every other camera, remembering which ones were
 * on. When storeCam is disabled, for example by a click on backCollider, Update turns those
 * cameras back on.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class missionsCam : MonoBehaviour {

	public Camera storeCam;
	public GameObject storeChild;
	private List<Camera> activeCams;
	private int once;
	public Animation initAnim;
	public Collider backCollider;
	
	public bool openAsPopUp;
	
	public void Awake() {
		DontDestroyOnLoad(transform.gameObject);		
		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(!globalScore)
			gameObject.SetActiveRecursively(false);
		else {
			storeCam.enabled = false;
			Debug.Log("deshabilitando cam");
																
			activeCams = new List<Camera>();
			// With storeCam off and once at 1, the first Update takes the closing branch, which
			// hides storeChild and sets once to -1 so the next enable is detected.
			once = 1;
		}
	}



	public void Update () {
		if(storeCam.enabled == true && once == -1) {
			storeChild.SetActiveRecursively(true);
			initAnim.gameObject.SetActiveRecursively(true);
			initAnim.Play();
			storeCam.enabled = true;
			Object[] cams = FindObjectsOfType(typeof(Camera));
			foreach(Camera i in cams){
				if (i != storeCam) {
					if(i.enabled == true)
						activeCams.Add(i);
					i.enabled = false;
				}
			}
			storeCam.enabled = true;
			once = 1;
			
		}
		else if(!storeCam.enabled && once == 1) {
			storeChild.SetActiveRecursively(false);
			foreach(Camera j in activeCams) {	
				j.enabled = true;			
			}
			activeCams.Clear();
			storeCam.enabled = false;
			once = -1;
		}	
		if (Input.GetMouseButtonUp(0) && storeCam.enabled == true) {
			//detectar colisiones con mouse			
			Ray ray = storeCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// This only disables storeCam; the closing branch restores the other cameras on the
			// following frame.
			if(backCollider.Raycast(ray, out hit, 1000f)) {
				storeCam.enabled = false;
			}
				
		}
	}

}
