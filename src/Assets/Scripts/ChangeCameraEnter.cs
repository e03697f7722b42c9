/*
 * When a collider on layer 8 enters, switches from CameraObject01 to CameraObject02, slides the
 * second camera along its local negative x axis, then deactivates this trigger object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChangeCameraEnter : MonoBehaviour
{
		//hace falta meter la camara correspondiente al nodo y CameraObject.
	
		private FoxfRunner foxRunner;
		public GameObject CameraObject01;
		public GameObject CameraObject02;
		
		private bool entered;
		private float timeElapsed;
		
		public virtual void Start()
		{
			foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		}
		
		public virtual void OnTriggerEnter(Collider other)
		{
			if(other.gameObject.layer==8)
			{
				CameraObject01.camera.enabled=false;
				CameraObject02.camera.enabled=true;
				
				entered=true;
				StartCoroutine(moveCamera());
			}
		}
		
		public virtual IEnumerator moveCamera()
		{
			while(entered){
				// The camera moves 10 units per second. timeElapsed grows after each frame, so the
				// slide stops once it passes 3 seconds, after roughly 30 units.
				CameraObject02.transform.localPosition+=new Vector3(-1,0,0)*10*Time.deltaTime;
				yield return new WaitForEndOfFrame();
				timeElapsed+=Time.deltaTime;
				if(timeElapsed>3)
					entered=false;
			}
			transform.gameObject.SetActiveRecursively(false);
		}
}
