/*
 * When a layer 8 collider enters, starts the ambient source at zero volume and fades it in, while
 * a second coroutine plays the trumpet source four times.
 */
using UnityEngine;

[System.Serializable]
public class RugbySoundTrigger : MonoBehaviour {
    public AudioSource ambientRugby;
    public AudioSource trompetas;
    
    public virtual void Start() {
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 8) {
            ambientRugby.volume = 0;
            ambientRugby.Play();
            StartCoroutine_Auto(fadeIN());
            StartCoroutine_Auto(funTrompetas());
        }
    }
    
    public virtual System.Collections.IEnumerator fadeIN() {
        // At 0.3 per second of scaled time, full volume takes about 3.3 seconds.
        while (ambientRugby.volume < 1) {
            ambientRugby.volume += (Time.deltaTime * 0.3f);
            yield return null;
        }
    }
    
    public virtual System.Collections.IEnumerator funTrompetas() {
        int nums = 0;
        // The trumpets sound at roughly 3, 8, 13 and 18 seconds after entry.
        yield return new WaitForSeconds(3);
        while (nums < 4) {
            trompetas.Play();
            yield return new WaitForSeconds(5);
            nums += 1;
        }
    }
}
