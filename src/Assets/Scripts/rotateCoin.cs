/*
 * Spins the object continuously about the right axis it had at Start, which is captured once, at 5
 * per second scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class rotateCoin : MonoBehaviour {

	private Vector3 localAxis;
	private Transform cacheTransform;

	public virtual void Start () {
		cacheTransform = transform;
		localAxis = cacheTransform.right;
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		cacheTransform.RotateAroundLocal(localAxis, 5 * Time.deltaTime);
	}
	
	public virtual Quaternion getPos (){
		return transform.rotation;
	}
}
