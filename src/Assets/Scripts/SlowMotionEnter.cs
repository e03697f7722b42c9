/*
 * When a collider on layer 8 enters this trigger, time is slowed to a tenth for about one real
 * second with an entry sound, a slightly delayed exit sound is played, and then normal speed is
 * restored.
 */
using UnityEngine;
using System.Collections;

public class SlowMotionEnter : MonoBehaviour {

	private AudioSource soundEntr;
	private AudioSource soundSalida;
	private float seconds1;
	private float seconds2;

	void Start () {
		// Needs an object tagged "Sounds" with children named "lentaEntSound" and "lentSalSound".
		soundEntr = (AudioSource)GameObject.FindWithTag ("Sounds").transform.Find ("lentaEntSound").GetComponent (typeof(AudioSource));
		soundSalida = (AudioSource)GameObject.FindWithTag ("Sounds").transform.Find ("lentSalSound").GetComponent (typeof(AudioSource));
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.layer == 8){ //Capa jugador
			StartCoroutine (SlowMotionForSecond());
		}
	}

	IEnumerator SlowMotionForSecond() {//ACCEDO AQUI cuando entro en la palanca
		// Only from normal speed, so a second trigger during slow motion does not restart it.
		if (Time.timeScale >= 1) {	
			// Real time is measured because scaled time runs ten times slower here.
			seconds1 = Time.realtimeSinceStartup;
			Time.timeScale = 0.1f;
			soundEntr.pitch = 0.6f;
			soundEntr.Play ();
			StartCoroutine (soundExit_());
			while (seconds2 - seconds1 < 1) {
				//Espero 1 segundo mientras estoy en cámara lenta
				yield return null;
				seconds2 = Time.realtimeSinceStartup;
			}
			seconds2 = Time.realtimeSinceStartup;
			Time.timeScale = 1f;
				
		} 
	}
	
	IEnumerator soundExit_() {
		// WaitForSeconds uses scaled time, so at a timeScale of 0.1 this waits about 0.35 real
		// seconds.
		yield return new WaitForSeconds (0.035f);
		soundSalida.pitch = 0.8f;
		soundSalida.Play ();
	}
}
