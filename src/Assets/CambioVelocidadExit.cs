/*
 * Clears the runner's forceBoost flag when a layer-8 collider enters, finding the runner on every
 * trigger event.
 */
using UnityEngine;

[System.Serializable]
public class CambioVelocidadExit : MonoBehaviour {
	private FoxfRunner foxRunner;

	void OnTriggerEnter(Collider other){
		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunner>();
		if (other.gameObject.layer == 8)
			foxRunner.forceBoost = false;
	}
}
