/*
 * Whenever this renderer becomes visible while the rail camera's numPinatas is at least one, it
 * deactivates its grandparent and all of that object's children.
 */
using UnityEngine;

[System.Serializable]
public class disablePinata : MonoBehaviour {

	private CameraRunnerUnl camrunner;
	public Renderer ren;

	public virtual void Start () { camrunner = (CameraRunnerUnl)GameObject.FindWithTag("RailCam").GetComponent(typeof(CameraRunnerUnl)); }
 
	public virtual void OnBecameVisible() {
		if(camrunner.numPinatas >= 1) transform.parent.parent.gameObject.SetActiveRecursively(false);
	}
}
