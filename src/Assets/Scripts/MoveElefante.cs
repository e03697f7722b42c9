/*
 * Once mUpdate is started after Start, moves this object forward at velocity units per second
 * while run is true, with a 40% chance of playing gritoSound first.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MoveElefante: MonoBehaviour {
     public float velocity;
     private Transform pos;
	 public bool run;
	 public AudioSource gritoSound;
     public virtual void Start() {
          pos = transform;
          run=true;
          Transform a=transform.Find("SoundGritando");
          gritoSound= a.GetComponent(typeof(AudioSource))as AudioSource;
     }
     
     public virtual  IEnumerator mUpdate (){
	  
          if(UnityEngine.Random.value>=0.6f)gritoSound.Play();
          while( run){
               pos.position+=pos.forward*Time.deltaTime*velocity;
               yield return null;
          }
     }
}
