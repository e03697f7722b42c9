using UnityEngine;
using System.Collections;

[System.Serializable]
public class FollowNodeUnl : MonoBehaviour {
	/// <summary>
	/// Set to null while changeTarget turns the camera, which makes the follow branch of LateUpdate
	/// return early.
	/// </summary>
	private Transform target;
	private Transform target_original;
	public int distance = 5;
	public float height = 3.0f;
	public float heightDamping = 100.0f;
	public float rotationDamping = 2.0f;
	public float lookAtYFixed = 2.0f;
	/// <summary>
	/// Seconds spent in the opening phase; while under 2, LateUpdate only aims at the target and
	/// sets invalidateBoost each frame.
	/// </summary>
	private float wait;
	private CameraRunnerUnl camRunner;
	
	private int nPoints;
	private bool once = true;
	private float originalDamping;
	private bool isCheckPoint;
	private FoxfRunnerUnl foxRunner; 
	/// <summary>
	/// Keeps LateUpdate idle until _Start resolves the scene references; resetScene sets it again,
	/// so _Start must follow each reset.
	/// </summary>
	private bool dontUpdate = true;

	private Vector3 mInitPos;
	private Quaternion mInitRot;
	
	public virtual void resetScene () {
		wait = 0;
		once = true;
		isCheckPoint = false;
		dontUpdate = true;

		gameObject.SetActiveRecursively(true);
		transform.position = mInitPos;
		transform.rotation = mInitRot;

		// This also stops alejaMalos, since LateUpdate started it from this component.
		StopAllCoroutines();
	}
	
	public virtual void Start() {
		mInitPos = transform.position;
		mInitRot = transform.rotation;
	}

	public virtual void _Start () {
		foxRunner = GameObject.Find ("FoxNode").GetComponent(typeof(FoxfRunnerUnl)) as FoxfRunnerUnl;
		target = GameObject.Find ("RailCamera").transform;
		// Kept so resetTarget can restore the rail camera after changeTarget.
		target_original = target;
		camRunner = (CameraRunnerUnl)target.GetComponent(typeof(CameraRunnerUnl));
		originalDamping = heightDamping;
		isCheckPoint = false;
		dontUpdate = false;
	}

	public virtual void  LateUpdate (){ 
		if(dontUpdate) return;
		
		if(!isCheckPoint && wait < 2.0f){
			foxRunner.invalidateBoost = true;
			wait += Time.deltaTime;
			nPoints = camRunner.numPoints;
			transform.LookAt (new Vector3(target.position.x, target.position.y + lookAtYFixed, target.position.z));
		}else{
			nPoints = camRunner.numPoints;
			if(once == true){
				StartCoroutine(camRunner.alejaMalos());
				once = false;
			}
			
		
		// Early out if we don't have a target
		if(!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		// Lerp clamps its fraction to 1, so heightDamping 100 on a 0.016 s frame gives 1.6 and the
		// height snaps at once, while rotation moves only 2 × 0.016 of the way.
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used: at angle 0 and distance 5 the camera sits 5 units toward negative z
		// from the target.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
  		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (new Vector3(target.position.x, target.position.y + lookAtYFixed, target.position.z));
		}
	}

	/// <summary>
	/// Clears target, then slerps toward a temporary object aimed at target2 until resetTarget
	/// assigns target again; the fraction starts at 5 × deltaTime and its factor grows by 10 per
	/// second, so the turn speeds up.
	/// </summary>
	public virtual IEnumerator changeTarget(Transform target2){
		
		// Delays the change until after this frame's LateUpdate.
		yield return new WaitForEndOfFrame();
		target = null;
		GameObject lookAtTransform = null;
		lookAtTransform = new GameObject("lookAtTemp");
		lookAtTransform.transform.position = transform.position;
		lookAtTransform.transform.rotation = transform.rotation;
		
		lookAtTransform.transform.LookAt(target2);
		
	    float acelerate = 5;
		while(!target){
			Quaternion rot = Quaternion.Slerp(transform.rotation,lookAtTransform.transform.rotation,Time.deltaTime*acelerate);
			transform.rotation = rot;
			acelerate += Time.deltaTime * 10f;
			yield return null;
		}
	}
	
	public virtual IEnumerator resetTarget(){
		
		yield return new WaitForEndOfFrame();
		// A non-null target ends the changeTarget loop and lets LateUpdate follow again.
		target = target_original;

	}
}
