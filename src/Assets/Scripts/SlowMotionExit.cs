/*
 * Sets time back to normal speed when a layer-8 collider enters this trigger.
 */
using UnityEngine;

public class SlowMotionExit : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if (other.gameObject.layer==8){ //Capa jugador
			Time.timeScale = 1f;
			}
		}
	}
