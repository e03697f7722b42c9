/*
 * Lets the player cut a rope by touching it while TriggerCortarCuerda has slowed time. Start_touch
 * sets the cutting flag, starts _Update and blocks the runner's jump and crouch; Stop_touch clears
 * the flag, so the loop ends at its next check. Each frame, _Update raycasts every touch against
 * this collider up to 100 units. A hit plays the rope sound, marks TriggerSalta as cut and runs
 * the lever and explosion animations.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RayCastToCuerda : MonoBehaviour {
	
	public bool cortarCuerda;
	public Animation animationTarget;
	public Animation explosionAnim;
	public GameObject explosionObject;
	private FoxfRunner foxRunner;
	public TriggerSalta saltaScript;
    private AudioSource soundCuerda;
    private AudioSource rockSound;
	
	
	// Use this for initialization
	public virtual void  Start (){
		foxRunner = ( FoxfRunner ) GameObject.FindWithTag("FoxTag").GetComponent("FoxfRunner");
		explosionObject.renderer.enabled = false;
         soundCuerda = (AudioSource)transform.GetComponent(typeof(AudioSource));
         rockSound = (AudioSource)transform.parent.Find("SaltarTrigger").GetComponent(typeof(AudioSource));
	}

	public void Start_touch (){
		cortarCuerda = true;
		StartCoroutine(_Update());
		foxRunner.invalidateSalto = true;
		foxRunner.invalidateAgacho = true;
	}

	public void Stop_touch (){
		cortarCuerda = false;
	}

	public virtual IEnumerator _Update (){
		while (cortarCuerda)
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				Ray ray = Camera.main.ScreenPointToRay((Vector3)Input.GetTouch(i).position);
				RaycastHit hit = new RaycastHit();
				if (collider.Raycast(ray, out hit, 100))
				{
                    soundCuerda.Play();
                    saltaScript.cortado = true;
					// Restores the 0.01 time scale to 1 before the half-second wait, which uses
					// scaled time and would otherwise last about 50 real seconds.
					Time.timeScale = 1;
					cortarCuerda = false;
					animationTarget["Palanca"].speed = 0.5f;
					animationTarget.Play("Palanca");
					explosionObject.renderer.enabled = true;
					explosionAnim.Play("explosion01_anim");
					yield return new WaitForSeconds(0.5f);
                    rockSound.Play();
				}
				i++;
			}
			yield return new WaitForEndOfFrame();
		}
	}
	
}
