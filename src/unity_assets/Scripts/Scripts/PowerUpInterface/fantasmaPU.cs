using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Ghost power-up pickup. On its first trigger by layer 8 it hides, starts the fox's ghost state,
/// and ends it after a level-based time.
/// </summary>
[System.Serializable]
public class fantasmaPU : MonoBehaviour
{
	
	private int level;
	private ScoreLocalUnl scoreLU; //get level of the fantasma pu 
	
	private FoxfRunnerUnl foxRunner; // foxrunner **NEW
	
	private ColocaPowerUP colocaPU; // main script of powerup
	public int tiempoLevel1 = 5;
	public int tiempoLevel2 = 10;
	public int tiempoLevel3 = 15;
	public int tiempoLevel4 = 20;
	public int tiempoLevel5 = 30;
	
	// renders to deactivate
	public Renderer render1;
	public Renderer render2;
	
	
	private int once; // to avoid extra collisions chck because it bounces more
	
	
	// Use this for initialization
	public virtual void  Start (){
		scoreLU = GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ScoreLocalUnl)) as ScoreLocalUnl;
		level = scoreLU.numFantasma;
		colocaPU = GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP)) as ColocaPowerUP;
		
		//*** Accordin to the options at the beginng: disappear if is not active and to run
		if(level == 0){
			//if is the first start
			transform.parent.gameObject.SetActiveRecursively(false);
		}
		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl)) as FoxfRunnerUnl;
	}
	
	
	// ========== Collider ==========
	
	//  Most important Collider !!
	//IF THE FOX TRIGGER IT MORE THAN ONCE set UP TO FLASE WHILE RUNNING IS ENABLED
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.layer == 8)
		{
			Debug.Log("triggered");
			//more than once
			if(once > 0)
				return;
			
			// once is raised before the boost check and never reset here, so a touch during
			// invisible or boost state still uses up the pickup.
			once += 1;
			
			//check if the fox is not bound by the speed shoe pu or not in the invisible mode
			if(foxRunner.isInvisibleBoostUnl == false && foxRunner.boostStateUNL == false){
				
				transform.parent.tag = "Untagged";//remove the tag
				transform.parent.parent = null; // remove it as son of the parent so will be destruit
				//call the function that will start the activity and removed
				render1.enabled = false;
				render2.enabled = false;
				this.colocaPU.getLastPowerUp = true;
				foxRunner.setUpFantasma();
				
				// Coroutines started here run on this component, so deactivating or destroying
				// this object stops them.
				StartCoroutine(desactivateTurbo());
				
			}
		}
	}
	
	//this function need to be different because the foxcontroller will call this function and will run after a certain time *secs
	public virtual IEnumerator desactivateTurbo ()
{
		var timeToRun=  0f;
		var nextTime= 0f;
		// Levels 1–5 pick the matching tiempo; any other value, e.g. 7, falls back to
		// tiempoLevel1.
		switch(level){
			
			case 1:
				timeToRun = tiempoLevel1;
				
				break;
			case 2: 
				timeToRun = tiempoLevel2;
				break;
			case 3: 
				timeToRun = tiempoLevel3;
				break;
			case 4: 
				timeToRun = tiempoLevel4;
				break;
			case 5: 
				timeToRun = tiempoLevel5;
				break;
			default:
				timeToRun = tiempoLevel1;
				break;
	}
		nextTime = Time.time + timeToRun;
		
		// Waits in scaled game time, so a timeScale of zero also pauses the ghost duration.
		while( Time.time <  nextTime){
			yield return null;
		}
		//enable rendering
		render1.enabled = true;
		render2.enabled = true;
		StartCoroutine(foxRunner.setDownFantasma()); //call this function
		StartCoroutine(colocaPU.nextPowerUp());
	}
}
