/*
 * When a layer 8 collider enters, sets the ambient source to full volume, fades it down at 0.3 per
 * scaled second (about 3.3 seconds), then stops it.
 */
using UnityEngine;

[System.Serializable]
public class RugbySoundTriggerOFF : MonoBehaviour {
    public AudioSource ambientRugby;
    
    public virtual void Start() {
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 8) {
            ambientRugby.volume = 1;
            StartCoroutine_Auto(fadeOUT());
        }
    }
    
    public virtual System.Collections.IEnumerator fadeOUT() {
        while (ambientRugby.volume > 0) {
            ambientRugby.volume -= (Time.deltaTime * 0.3f);
            yield return null;
        }
        ambientRugby.Stop();
    }
}
