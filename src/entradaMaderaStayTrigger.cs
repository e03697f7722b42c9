/*
 * Counts how many of these triggers an object on layer 8 is inside. madera goes up on entry and
 * down on exit, so overlapping triggers keep it above zero while the object is in any of them. The
 * count goes to the FoxfRunner found by the FoxTag tag, or to the FoxfRunnerUnl on FoxNode when
 * that component is absent.
 */
using UnityEngine;

public class EntradaMaderaStayTrigger : MonoBehaviour {
    
    
    private FoxfRunner foxRunner;
    private FoxfRunnerUnl foxRunnerUnl;
    private bool disable;
    private bool onCoroutine;
    
     
	
	// Use this for initialization
    public void Start () {
        foxRunner       = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;	
        foxRunnerUnl       = GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl)) as FoxfRunnerUnl;	
	}
    
    public void OnTriggerEnter  (Collider other) {

		if (other.gameObject.layer == 8  ){
			// The Unity null check on foxRunner chooses the target, and the exit handler below
			// makes the same choice so both counts match.
			if (foxRunner) foxRunner.madera+=1;
			else foxRunnerUnl.madera+=1;
		}
	}
    
    public void OnTriggerExit  (Collider other) {

		if (other.gameObject.layer == 8  ){
			
			if (foxRunner) foxRunner.madera-=1;
			else foxRunnerUnl.madera-=1;
		}
	}
}
