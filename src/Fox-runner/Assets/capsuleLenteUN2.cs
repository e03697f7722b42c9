/*
 * Trigger that slows time to 0.1 for about one real second when an object on layer 8 enters,
 * unless the fox's escudo is set. Start looks up the fox and the entry and exit sounds under the
 * "Sounds" object. The slowdown plays the entry sound at once and the exit sound shortly after,
 * then polls real time and restores timeScale to 1.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]

	public class CapsuleEnSlowMotUNL2 : MonoBehaviour
	{
		private FoxfRunner foxRunner;
		private AudioSource soundEntr;
	    private AudioSource soundSalida;

		private float seconds1;
		private float seconds2;

		private bool once;

		public virtual void Start () 
		{
			foxRunner = GameObject.FindWithTag ("FoxTag").GetComponent<FoxfRunner>();
			soundEntr = GameObject.FindWithTag("Sounds").transform.Find("lentaEntSound").GetComponent<AudioSource>();
        	soundSalida = GameObject.FindWithTag("Sounds").transform.Find("lentSalSound").GetComponent<AudioSource>();
		}
		
	
	    public virtual void OnTriggerEnter(Collider other) 
	    {
	        if (other.gameObject.layer == 8) 
	        {
	        	if(foxRunner.escudo)
	        	{
	        		return;
	        	}

				StartCoroutine(SlowMotionForSecond());

	        }
	    }

	    public virtual IEnumerator SlowMotionForSecond()
	    {
	        // Only runs at normal speed, so a second contact during slow motion neither restarts
	        // nor lengthens it.
	        if(Time.timeScale >= 1)
	        {
		        seconds1=Time.realtimeSinceStartup;
	            Time.timeScale = 0.1f;
	            soundEntr.pitch = 0.6f;
	            soundEntr.Play();
	            StartCoroutine(soundExit_());
	            // realtimeSinceStartup is unaffected by timeScale, so the loop lasts one real
	            // second, not ten.
	            while (seconds2 - seconds1 < 1)
				{
				    yield return null;
				    seconds2 = Time.realtimeSinceStartup;
				}
				seconds2=Time.realtimeSinceStartup;
	            Time.timeScale = 1;
	        }
	        
	    }

	    public virtual IEnumerator soundExit_()
		{
			// Scaled wait: 0.035 at timeScale 0.1 is roughly 0.35 real seconds.
			yield return new WaitForSeconds(0.035f);
	        soundSalida.pitch = 0.8f;
	        soundSalida.Play();
		}

	}
