/*
 * Runs the piñata bonus screen. cStart hides the pause button and prize objects, rolls a prize,
 * waits for the pinaCam animation, turns off the game camera and starts mUpdate. mUpdate polls
 * touches until both colliders have been hit, then starts romperPinata. romperPinata grants the
 * prize when a ScoreGlobalUNL object exists, with coins doubled when doubleCoin is 2. It plays the
 * burst effects on a timer, calls dieWin on the rail camera, briefly hides the HUD and destroys
 * everything under nullO.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class pinata : MonoBehaviour
{
	public Transform nullO;
	public ParticleEmitter carRojo;
	public ParticleEmitter carVerde;
	public ParticleEmitter explosion;
	public ParticleEmitter win;
	public Animation mAnimation;	
	public Rigidbody rigid;
	public Camera cam2d;
	public Camera gui_ingameCamera;
	public Collider collider1;
	public Collider collider2;
	public GameObject randomSingle01;
	public GameObject randomSingle02;
	public GameObject randomSingle03;
	public GameObject randomSingle04;
	public GameObject randomSingle05;
	public GameObject randomSingle06;
	public GameObject randomSingle07;
	public GameObject pauseButton;
	public int premio;
	public Renderer barra1;
	public Renderer barrafondo;
	public coinsCount mCoins;
	int mult=1;
	public DistanceRunned distance;
	
	bool isGlobalMode;
	scoreGlobalUNL globalScoreUNL;
	public AudioSource soundCut;
	public AudioSource soundRoto;
	public Renderer extraLifeText;
	public GameObject barraVida;
	public GameObject distanceGUI;
	public GameObject coinsGUI;
	public GameObject extraLife;
	
	public IEnumerator cStart() 
	{
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = globalUNL.GetComponent<scoreGlobalUNL>();
			mult=1;
			if(globalScoreUNL.doubleCoin==2)
				mult=2;
			else
				mult=1;
		}
		
		win.emit = false;
		cam2d.depth = 11;
		pauseButton.SetActiveRecursively(false);
		randomSingle01.SetActiveRecursively(false);
		randomSingle02.SetActiveRecursively(false);
		randomSingle03.SetActiveRecursively(false);
		randomSingle04.SetActiveRecursively(false);
		randomSingle05.SetActiveRecursively(false);
		randomSingle06.SetActiveRecursively(false);
		randomSingle07.SetActiveRecursively(false);
		
		// Example rolls: 0.02 gives 1, 0.15 gives 3, 0.25 gives 4, 0.6 gives 6 and 0.9 gives 7.
		// Each test is reached only when the earlier ones fail, so each range in effect starts
		// where the previous one ends.
		float rand = Random.value;
		premio = 0;
			
		if(rand < 0.03f)
			premio = 1;
		else if(rand > 0.03f && rand <= 0.1f)
			premio = 2;
		else if(rand > 0.01f && rand <= 0.2f)
			premio = 3;
		else if( rand > 0.02f && rand <= 0.34f)
			premio = 4;
		else if(rand > 0.034f && rand <= 0.51f)
			premio = 5;
		else if(rand > 0.51f && rand <= 0.72f)
			premio = 6;
		else if(rand > 0.72f)
			premio = 7;
		
		// Rolls between 0.03 and 0.1 become prize 4, so cStart never leaves premio at 2.
		if(premio == 2)
			premio = 4;
		
			
		
		Animation camAnim = GameObject.Find("pinaCam").GetComponent<Animation>();
		while(camAnim.isPlaying)
			yield return null;
		
		
		GameObject.FindWithTag("gameCam").GetComponent<Camera>().enabled = false;
		
		StartCoroutine(mUpdate());
		
	}
	
	public IEnumerator romperPinata()
	{
		soundCut.Play();
		soundRoto.Play();	
		gui_ingameCamera.enabled = false;
		// Moving these under nullO detaches them from this object's transform and groups them so
		// the final loop can destroy them together.
		randomSingle01.transform.parent = nullO;
		randomSingle02.transform.parent = nullO;
		randomSingle03.transform.parent = nullO;
		randomSingle04.transform.parent = nullO;
		randomSingle05.transform.parent = nullO;
		randomSingle06.transform.parent = nullO;
		randomSingle07.transform.parent = nullO;
		carRojo.transform.parent = nullO;
		carVerde.transform.parent = nullO;
		explosion.transform.parent = nullO;
		rigid.transform.parent = nullO;
		
		if(isGlobalMode)
		{
			if(premio == 1) 
			{	
				randomSingle01.SetActiveRecursively(true);
				globalScoreUNL.numBoost01PU = globalScoreUNL.numBoost01PU + 1;
			}
			
			if(premio == 2) 
			{	
				randomSingle02.SetActiveRecursively(true);
				globalScoreUNL.numEscudoPU = globalScoreUNL.numEscudoPU + 1;
			}
		
			if(premio == 3) 
			{	
				randomSingle03.SetActiveRecursively(true);
				globalScoreUNL.numextraLifePU = globalScoreUNL.numextraLifePU + 1;
			}
		
			if(premio == 4) 
			{
				randomSingle04.SetActiveRecursively(true);
				mCoins.coins +=  300*mult;
			}
			
			if(premio == 5)
			{
				randomSingle05.SetActiveRecursively(true);	
				mCoins.coins +=  100*mult;
				
			} 
			
			if(premio == 6)
			{
				randomSingle06.SetActiveRecursively(true);	
				
			} 
			
			if(premio == 7)
			{
				randomSingle07.SetActiveRecursively(true);
				mCoins.coins +=  50*mult;
				
			} 
		}else{
			// Without a global score object, only the randomSingle06 prize object is shown and
			// nothing is granted.
			randomSingle06.SetActiveRecursively(true);
		}
		
		
		
		
		
		
		
		// Prize 6 grants nothing in global mode and gets no win particles; outside global mode
		// this test still uses the rolled premio.
		if(premio!=6)
			win.emit = true;
		
		carRojo.emit = true;
		carVerde.emit = true;
		explosion.emit = true;
		mAnimation.Play();
		rigid.useGravity = true;
			
		// Timed sequence: the explosion runs 0.5 s, the red and win particles 2 s, the green
		// particles 3 s, and dieWin follows 2 s later.
		yield return new WaitForSeconds(0.5f);
		explosion.emit = false;
		yield return new WaitForSeconds(1.5f);
		carRojo.emit = false;
		win.emit = false;
		yield return new WaitForSeconds(1);
		carVerde.emit = false;
		rigid.useGravity = true;
		
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("RailCam").GetComponent<CameraRunnerUnl>().dieWin();
		
		extraLifeText.enabled = false;
		
		cam2d.depth = 9;
		
		barraVida.SetActiveRecursively(false);
		distanceGUI.SetActiveRecursively(false);
		coinsGUI.SetActiveRecursively(false);
		extraLife.SetActiveRecursively(false);
		gui_ingameCamera.enabled = true;
		yield return new WaitForSeconds(2);
		barraVida.SetActiveRecursively(true);
		distanceGUI.SetActiveRecursively(true);
		coinsGUI.SetActiveRecursively(true);
		extraLife.SetActiveRecursively(true);
				
		// Destroys every child of nullO, which includes the prize, particle and rigidbody objects
		// moved there at the start.
		foreach(Transform mTransform in nullO)
		{			
			Destroy(mTransform.gameObject);
		}
	}
	
	public IEnumerator mUpdate()
	{
		bool loop = true;
		// Both flags persist across frames and are never cleared, so the two colliders can be
		// touched by different fingers in different frames.
		bool colliderTouch1 = false;	
		bool colliderTouch2 = false;	
			
		while(loop)
		{	
			while(!cam2d.enabled) yield return null;	
			
			// Each touch position is cast through cam2d against both colliders, up to 1000 units
			// away.
			for (int i = 0; i < Input.touchCount; i++) {
		      	Touch touch = Input.GetTouch(i);
				Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;
				if(collider1.Raycast(ray, out hit, 1000.0f))
				{
					colliderTouch1 = true;
				}	
				if(collider2.Raycast(ray, out hit, 1000.0f))
				{
					colliderTouch2 = true;
				}	
		    }
			
			if(colliderTouch1)
			{
				if(colliderTouch2)
				{
					// Starts the break once and ends this loop, so later touches do nothing.
					StartCoroutine(romperPinata());
					loop = false;			
				}
			}
			yield return null;
		}
		
		
			
	}
}
