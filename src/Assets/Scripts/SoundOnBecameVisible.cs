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
			yield return new WaitForSeconds(2);
			while(sound.volume<1){
				sound.volume = sound.volume+0.2f*Time.deltaTime;
				yield return null;
				}
			}
		}
	
	public IEnumerator OnBecameInvisible(){
		if(isSound){
			yield return new WaitForSeconds(1);
			while(sound.volume>0){
				sound.volume = sound.volume-0.2f*Time.deltaTime;
				yield return null;
			}
			sound.Stop ();
			transform.gameObject.SetActiveRecursively(false);
		}
	}
}
