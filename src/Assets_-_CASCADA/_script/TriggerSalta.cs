/*
 * Decides, when a layer 8 object enters, whether the runner jumps, based on the cortado flag that
 * RayCastToCuerda sets. If the rope was cut, the runner is launched with raised speed and jump
 * speed, its controls are blocked, and rampa becomes a trigger so it no longer blocks movement. If
 * not, rampa stays solid. In both cases, after two seconds, controls, jump and crouch are
 * unblocked, and then this transform goes to ZallaNia.destroyFromChildAfterSeconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerSalta : MonoBehaviour {

	
	public bool cortado;
	private FoxfRunner foxRunner;
	public  Collider  rampa ;
    private AudioSource jumpVoiceS;
	
	// Use this for initialization
	public virtual void  Start (){
			foxRunner = ( FoxfRunner ) GameObject.FindWithTag("FoxTag").GetComponent("FoxfRunner");
          jumpVoiceS = (AudioSource)GameObject.FindWithTag("FoxCollider").transform.Find("jumpVoiceSound").GetComponent(typeof(AudioSource));
	}
	
	public virtual IEnumerator  OnTriggerEnter ( Collider other  ){
		bool bool_true = true;
		if (other.gameObject.layer == 8)
		{
			if (cortado == bool_true)
			{
				StartCoroutine(Jump());
				foxRunner.invalidateControlls = true;
				rampa.isTrigger = true;
			}
			else
			{
				rampa.isTrigger = false;
			}
			yield return StartCoroutine(WaitToControlls());
			StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform,0.1f));
		}
	}

	public virtual IEnumerator  WaitToControlls (){
		yield return new WaitForSeconds(2);
		foxRunner.invalidateControlls = false;
		foxRunner.invalidateSalto = false;
		foxRunner.invalidateAgacho = false;
	}

	public virtual IEnumerator  Jump (){
        jumpVoiceS.Play();
		foxRunner.speed = 30;
		foxRunner.jumpSpeed = 30;
		foxRunner.forceSalto = true;
		// Only jumpSpeed drops back after 0.6 seconds; speed stays at 30.
		yield return new WaitForSeconds(0.6f);
		foxRunner.jumpSpeed = 8;
	}
}
