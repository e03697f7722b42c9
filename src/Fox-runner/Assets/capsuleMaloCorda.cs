/*
 * Enemy trigger for layer-8 contact that hits the fox by setting placaje, isChoqueMalo3 and a
 * velocityJump of -2. The hit is skipped when saltando or escudo is set on the fox. Start looks up
 * the fox and two sounds under the "Sounds" object.
 */
using UnityEngine;
using System;

[System.Serializable]

	public class CapsuleEnemyUNL3 : MonoBehaviour
	{
	    private float timeElapsesd =0;

		private FoxfRunner foxRunner;
		private FoxfRunnerUnl foxfRunnerUnl;
		private CharacterController controller;
		
		public bool attack = true;
		public int malo;

		private AudioSource soundEntr;
	    private AudioSource soundSalida;

		private float seconds1;
		private float seconds2;

		private bool firstTime;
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
	            
	            // Either flag alone is enough to avoid the hit.
	            if (!foxRunner.saltando && !foxRunner.escudo)
	            {
	                foxRunner.placaje = true;
	                foxRunner.isChoqueMalo3 = true;
	                foxRunner.velocityJump = -2;
	            }
	            
	            // Runs on every layer-8 contact, whether or not the fox was hit.
	            attack = false;
	        }
	    }

	}
