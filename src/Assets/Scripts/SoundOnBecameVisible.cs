/*
 * Fades this object's audio in when it becomes visible and out when it becomes invisible, then
 * deactivates the object; the shared isSound flag stops a fade whenever visibility reverses.
 */
using UnityEngine;
using System.Collections;

public class SoundOnBecameVisible : MonoBehaviour {
	private AudioSource sound;
	private bool isSound=false;

	// Use this for initialization
	void Start () {
		sound =(AudioSource) transform.GetComponent (typeof(AudioSource));

		}
	
	public IEnumerator OnBecameVisible(){
		if(!isSound){
			isSound = true;
			sound.volume=0;
			sound.Play ();
			// After a 2-second delay, volume rises by 0.2 per second, reaching 1 from 0 in about 5
			// seconds.
			yield return new WaitForSeconds(2);
			while(isSound && sound.volume<1){
				sound.volume = sound.volume+0.2f*Time.deltaTime;
				yield return null;
				}
			}
		}
	
	public IEnumerator OnBecameInvisible(){
		if(isSound){
			isSound = false;
			// If the object becomes visible again during this wait or the fade, isSound is true,
			// so the loop stops and the object is not deactivated.
			yield return new WaitForSeconds(1);
			while(!isSound && sound.volume>0){
				sound.volume = sound.volume-0.2f*Time.deltaTime;
				yield return null;
			}
			if(!isSound){
				sound.Stop ();
				transform.gameObject.SetActiveRecursively(false);
			}
		}
	}
}
