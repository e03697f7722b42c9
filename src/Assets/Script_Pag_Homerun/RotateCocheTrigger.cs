/*
 * At start, caches the FoxfRunner found on the object tagged FoxTag, and checks whether a collider
 * entering the trigger is on layer 8.
 */
using UnityEngine;

[System.Serializable]
public class RotateCocheTrigger : MonoBehaviour {
    private FoxfRunner foxRunner;
    
    public virtual void Start() {
        foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 8) {
        }
    }
}
