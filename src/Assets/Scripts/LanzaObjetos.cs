/*
 * Throws clones of a hidden sibling named Barril. StartLanzar waits 0.2 s, then LanzarBarril
 * launches one physics barrel per round until nextBarril is left false.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LanzaObjetos: MonoBehaviour {
    private Transform barril;
    private GameObject cloneBarril;
    public bool nextBarril=true;
    public  float dif=1;
    private AudioSource sound;
    
    // Use this for initialization
    public virtual void Start() {
        sound = transform.GetComponent(typeof(AudioSource)) as AudioSource;
        // The template stays inactive; each clone is unparented and only then activated.
        barril=transform.parent.Find("Barril");
        barril.gameObject.SetActiveRecursively( false );
        
    }
    
    public virtual  IEnumerator StartLanzar (){
        nextBarril=true;
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(LanzarBarril());
    }
    
    public virtual  IEnumerator LanzarBarril (){
        while( nextBarril){
            nextBarril =  false ;
            cloneBarril = Instantiate(barril.gameObject, barril.position, barril.rotation) as GameObject;
            StartCoroutine(soundMe());
            float ran = UnityEngine.Random.value;
            cloneBarril.transform.parent=null;
            cloneBarril.rigidbody.isKinematic = false;
            cloneBarril.rigidbody.WakeUp();
            cloneBarril.SetActiveRecursively(true);
            Vector3 force = barril.forward * 600;
            // Random.value splits about evenly: below 0.33 adds an upward push, below 0.66 a
            // downward one, and otherwise the barrel flies straight.
            if( ran < 0.33f){
                force+=barril.up*600;
            }else if( ran < 0.66f){
                force+=barril.up*-600;
            }
            cloneBarril.rigidbody.AddForce(force);
            
            nextBarril =  true ;
            // A higher dif throws faster, so dif 2 waits 0.65 s between barrels.
            yield return new WaitForSeconds(1.3f/dif);
        }
    }
    
    public virtual  IEnumerator soundMe (){
        // The throw sound lags each launch by 0.2 s.
        yield return new WaitForSeconds(0.2f);
        sound.Play();
    }
    
    
}
