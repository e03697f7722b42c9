/*
 * Sets the runner's forceBoost flag whenever a layer-8 collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class CambioVelocidad : MonoBehaviour {
	private FoxfRunner foxRunner;

	void Start () {
		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunner>();
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == 8)
			foxRunner.forceBoost = true;
	}
}
