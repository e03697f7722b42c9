/*
 * Enemy trigger: on contact from layer 8 it knocks the fox back by setting placaje, isChoqueMalo1
 * and velocityJump -2. If escudo is set, it only clears its own attack flag.
 */
using UnityEngine;

[System.Serializable]

	public class CapsuleEnemyUNL1 : MonoBehaviour
	{

		private FoxfRunner foxRunner;
		public bool attack = true;

	    public virtual void Start () 
		{
			foxRunner = GameObject.FindWithTag ("FoxTag").GetComponent<FoxfRunner>();
		}

	    public virtual void OnTriggerEnter(Collider other)
	    {
	        if (other.gameObject.layer == 8)
	        {
	        	if(foxRunner.escudo)
		    	{
		    		attack = false;		    		
		    	}
		    	else
		    	{
		    		foxRunner.placaje = true;
					foxRunner.isChoqueMalo1 = true;
					foxRunner.velocityJump = -2;
		    	}
	            
	        }
	    }
	    
	}
