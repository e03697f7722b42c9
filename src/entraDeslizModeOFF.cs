/*
 * Reverses the state set on entry for an object on layer 8. It shows the dust object, hides the
 * water objects, and clears foxRunner.deslizando directly. The dust object is chosen by the same
 * polvo1-then-polvo2 tag search.
 */
using UnityEngine;
using System.Collections;

public class EntraDeslizModeOFF : MonoBehaviour {
    
     private FoxfRunner foxRunner;
    private GameObject particulaPolvo;
	public GameObject particulaAgua1;
	public GameObject particulaAgua2;
	

	// Use this for initialization
    public IEnumerator Start () {
        // The fox lookup comes before the two-frame wait, so it is ready before the dust lookup.
        foxRunner       = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;	
		yield return null;
		yield return null;
		
		GameObject temp = GameObject.FindWithTag("polvo1");
		if (temp==null){
			temp = GameObject.FindWithTag("polvo2");
		}
		particulaPolvo = temp;
	
	}
    
    public void OnTriggerEnter  (Collider other) {
         
        if (other.gameObject.layer == 8  ){

            if (particulaPolvo){
            	particulaPolvo.active = true;
            }

            if (particulaAgua1){
            	particulaAgua1.active = false;
            }
            
			if (particulaAgua2){
            	particulaAgua2.active = false;
            }

            foxRunner.deslizando = false;

            
        }
        
    }
}
