/*
 * Drives this camera from the RailCamera object's CameraRunner. Without a stored checkpoint score,
 * it spends its first 2 seconds only looking at the target while setting the FoxNode runner's
 * invalidateBoost. After that, each LateUpdate trails the target with damped yaw and height.
 * changeTarget clears the target and spins toward another transform until resetTarget restores the
 * original.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FollowNode : MonoBehaviour
{
	private Transform target;
	
	private Transform target_original;
	
	public int distance = 5;
	public float height = 3f;
	public float heightDamping = 100f;
	
	public float rotationDamping = 2f;
	
	public float lookAtYFixed = 2f;
	
	private float wait;
	
	private CameraRunner camRunner;
	
	private int nPoints;
	
	private bool once = true;
	
	private float originalDamping;
	
	private bool isCheckPoint;
	
	private StageScore scoreLocal;
	
	private FoxfRunner foxRunner;
	
	
	public virtual void Start ()
	{
		foxRunner=(FoxfRunner)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunner));
		
		
		target = GameObject.Find("RailCamera").transform;
		target_original=target;
		camRunner = (CameraRunner) target.GetComponent(typeof(CameraRunner));
		originalDamping = heightDamping;
		
		scoreLocal = (StageScore) GameObject.FindWithTag("ScoreLocal").transform.GetComponent(typeof(StageScore));
		
		// Any nonzero checkpoint score counts as resuming, which skips the 2-second intro look.
		if(scoreLocal.check1Puntuacion==0 && scoreLocal.check2Puntuacion==0)
			isCheckPoint=false;
		else isCheckPoint=true;
	}
	
	public virtual void LateUpdate ()
	{
		if(!isCheckPoint && !(wait>=2))
		{
			foxRunner.invalidateBoost=true;
			wait+=Time.deltaTime;
			nPoints = camRunner.numPoints;
			transform.LookAt( new Vector3(target.position.x, target.position.y + lookAtYFixed, target.position.z) );
		}
		else
		{
			nPoints = camRunner.numPoints;
			// Stops following near the rail's end: with 50 points it stops once the current point
			// reaches 48.
			if( camRunner.currentNumPoint+2 >= nPoints )
				return;
			
			// alejaMalos starts only once, on the first following frame.
			if( once )
			{
				StartCoroutine(camRunner.alejaMalos());
				once = false;
			}
			
			// target is null while changeTarget spins the camera, so following pauses until
			// resetTarget restores it.
			if( !target )
				return;
			
			
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			// Lerp clamps its factor to 1, so a heightDamping of 100 snaps to the wanted height at
			// 100 fps or lower.
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			
			float newYpos=currentHeight;
			Vector3 newPos =transform.position;
			newPos.y=newYpos;
			transform.position=newPos;
			
			transform.LookAt( new Vector3(target.position.x, target.position.y + lookAtYFixed, target.position.z) );
		}
		
	}
	
	public virtual IEnumerator changeTarget (Transform target2)
	{
		yield return new WaitForEndOfFrame();
		
		this.target=null;
		GameObject lookAtTransform=new GameObject("lookAtTemp");
		lookAtTransform.transform.position = transform.position;
		lookAtTransform.transform.rotation = transform.rotation;
		
		lookAtTransform.transform.LookAt(target2);
		
		float acelerate=5;
		// Keeps turning until resetTarget assigns a target; the slerp rate starts at 5 and grows
		// by 10 per second.
		while (!target)
		{
			Quaternion rot = Quaternion.Slerp(transform.rotation, lookAtTransform.transform.rotation, Time.deltaTime*acelerate); //pirueta
			transform.rotation=rot;
			acelerate+=Time.deltaTime*10;
			yield return null;
		}
	}
	
	public virtual IEnumerator resetTarget ()
	{
		yield return new WaitForEndOfFrame();
		
		this.target=this.target_original;
	}
	
	
	public virtual void Main ()
	{
	}
}
