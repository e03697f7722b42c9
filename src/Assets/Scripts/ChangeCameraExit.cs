using UnityEngine;

[System.Serializable]
public class ChangeCameraExit : MonoBehaviour
{		
		//hace falta meter la camara correspondiente al nodo y CameraObject.
		private FoxfRunner foxRunner;
		public GameObject CameraObject01;
		public GameObject CameraObject02;

		/// <summary>
		/// Hands the view back to CameraObject01, then disables itself so the swap happens only
		/// once.
		/// </summary>
		public virtual void OnTriggerEnter(Collider other)
		{
			if(other.gameObject.layer==8)
			{
				CameraObject02.camera.enabled=false;
				CameraObject01.camera.enabled=true;
				
				transform.gameObject.SetActiveRecursively(false);
			}
		}
}
