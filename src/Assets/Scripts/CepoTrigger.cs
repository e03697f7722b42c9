/*
 * Makes a trap react when a collider on layer 8 enters it. Unless the fox runner has the
 * invisibility boost, it plays sounds, particles and the clap animation, pins the fox node on the
 * trap and raises its gravity. When a CameraRunner is found, it stops the camera and asks it to
 * reset the scene 0.3 seconds after contact.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CepoTrigger : MonoBehaviour
{
		private FoxfRunner foxRunner;
		private GameObject foxNode;
		
		private CameraRunner railCam;
		
		private CameraRunnerUnl railCamUnl;
		
		public Animation animationTarget = null;
		public Renderer particleRender;
		public Animation particleAnim;
		
		private AudioSource trapSound;
		private AudioSource ouchSound;
		
     	public virtual void Start ()
     	{
     		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent("FoxfRunner");
			foxNode = GameObject.FindWithTag("FoxCollider");
			railCam = (CameraRunner)GameObject.FindWithTag("RailCam").GetComponent("CameraRunner");
			railCamUnl = (CameraRunnerUnl)GameObject.FindWithTag("RailCam").GetComponent("CameraRunnerUnl");
			
			// The particles stay unseen until the trap fires.
			this.particleRender.enabled=false;
			
			trapSound = (AudioSource) GameObject.FindWithTag("cepoSound").GetComponent(typeof(AudioSource));
			ouchSound = (AudioSource) GameObject.FindWithTag("ouchCepo").GetComponent(typeof(AudioSource));
     	}
		
		public virtual IEnumerator OnTriggerEnter(Collider other)
		{
	        // check if we have a match
	        if(other.gameObject.layer == 8) //layer de zorro
	        { 	
				if(foxRunner.isInvisibleBoostUnl)
					yield break;
				
				trapSound.Play();
				
				particleRender.enabled=true;
				particleAnim["explosion01_anim"].speed=1.6f;
				particleAnim.Play("explosion01_anim");
				
				animationTarget.Play("clap");
				
				foxRunner.placaje=true;
				
				// A child of the trap placed at the fox's position gives that position in trap
				// space. Forcing local x to 0 and z to -0.1 centres the fox on the trap before the
				// fox node is moved there.
				var foxTemp = new GameObject("foxTemp");
				foxTemp.transform.parent=transform;
				foxTemp.transform.position=other.gameObject.transform.position;
				Vector3 foxTempPos = foxTemp.transform.localPosition;
				foxTempPos.z=-0.1f;
				foxTempPos.x=0;
				foxTemp.transform.localPosition=foxTempPos;
				
				ouchSound.Play();
				
				foxNode.transform.position = foxTemp.transform.position;
				
				foxRunner.gravity=1000;
				
				if( railCam )
					railCam.dontMove = true;
				
				yield return new WaitForSeconds(0.1f);
				
				if( railCam )
					StartCoroutine( resetScene() );
			}
		}
		
		public virtual IEnumerator resetScene()
		{
			yield return new WaitForSeconds(0.2f);
			railCam.resetScene();
		}
}
