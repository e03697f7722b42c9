/*
 * When an object on layer 8 enters this trigger, enterCorrienteOFF is called, with no argument, on
 * the FoxfRunner that Start finds by the FoxTag tag.
 */
using UnityEngine;

public class EnterCorrienteAireOff : MonoBehaviour {
    
    
    private FoxfRunner foxRunner;
    
    
	// Use this for initialization
	public void Start () {
   
            foxRunner = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;	
     
	
	}
    
    public void OnTriggerEnter(Collider other ) {
        
        if (other.gameObject.layer == 8  ){
            foxRunner.enterCorrienteOFF();
        
        }
        
    }
    
}
