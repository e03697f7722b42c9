/*
 * When a layer-8 collider enters this fall trigger, the runner's controls, jump, crouch and boost
 * are disabled and the fall sound plays. After 0.2 s the runner is marked as tackled and in the
 * hole, and the rail camera is frozen. After another 0.5 s the camera resets the scene.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CaidaTriggerSound : MonoBehaviour {
	private FoxfRunner foxRunner;
	private GameObject foxNode;
	private CameraRunner railCam;
	private CameraRunnerUnl railCamUnl;
	private AudioSource audio1;
	void Start () {
		audio1 = transform.GetComponent<AudioSource>();
		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunner>();
		foxNode = GameObject.FindWithTag("FoxCollider");
		railCam = GameObject.FindWithTag("RailCam").GetComponent<CameraRunner>();
		railCamUnl = GameObject.FindWithTag("RailCam").GetComponent<CameraRunnerUnl>();
	}

	void OnTriggerEnter(Collider other) {
		
		
		if (other.gameObject.layer == 8) {
			
			foxRunner.invalidateControlls = true;
			foxRunner.invalidateSalto = true;
			foxRunner.invalidateAgacho = true;
			foxRunner.invalidateBoost = true;
			audio1.Play();
			StartCoroutine(resetScene());
		}
	}
	
	public IEnumerator resetScene() {
		yield return new WaitForSeconds(0.2f);
		foxRunner.placaje = true;
		foxRunner.inHueco = true;
		// Both camera steps are skipped when the RailCam object has no CameraRunner component.
		if (railCam) railCam.dontMove = true;
		yield return new WaitForSeconds(0.5f);
		if (railCam) railCam.resetScene();
	}
	
}
