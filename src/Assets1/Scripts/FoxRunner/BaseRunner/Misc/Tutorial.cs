/*
 * Runs a timed three-step tutorial whose start is skipped when either check score in the stage
 * score is nonzero. Start hides the child planes, then shows the move, jump and slide planes in
 * turn. Boost stays invalidated from 3 s until the sequence ends at 25 s. The move plane shows at
 * 3–8.5 s, the jump plane at 15–20 s and the slide plane at 20–25 s. Update hides a plane early
 * once its action is seen, and a detected slide ends the whole tutorial.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class Tutorial : MonoBehaviour
{
	private Transform thisTransform;
	private Transform moveTransform;
	private Transform saltoTransform;
	private Transform deslizTransform;
	
	private bool moveLeft;
	private bool moveRight;
	private bool desectiveMove;
	private bool desactiveSalto;
	private bool desactiveDesliz;
	
	private FoxfRunner foxRunner;
	
	public IEnumerator Start()
	{
		foxRunner  = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		StageScore scoreLocal  = (StageScore) GameObject.FindWithTag("ScoreLocal").transform.GetComponent(typeof(StageScore)) as StageScore ;
		
		// A nonzero score on either check means this is not a fresh run, so the tutorial
		// deactivates itself at once.
		if(scoreLocal.check1Puntuacion != 0 || scoreLocal.check2Puntuacion !=0)
		{
			transform.gameObject.SetActiveRecursively(false);
			yield break;
		}
		
		thisTransform = transform;
		moveTransform = transform.Find("PlaneMove");
		moveTransform.gameObject.SetActiveRecursively(false);
		saltoTransform = transform.Find("PlaneSalto");
		saltoTransform.gameObject.SetActiveRecursively(false);
		deslizTransform = transform.Find("PlaneDesliz");
		deslizTransform.gameObject.SetActiveRecursively(false);
		
		yield return new WaitForSeconds(3);
		foxRunner.invalidateBoost = true;
		moveTransform.gameObject.SetActiveRecursively(true);
		moveLeft =false;
		moveRight = false;
		// Arms Update's tilt check, which keeps running after the timer hides the plane.
		desectiveMove = true;
		yield return new WaitForSeconds(2+3.5f);
		moveTransform.gameObject.SetActiveRecursively(false);
		
		yield return new WaitForSeconds(3.5f + 3);
		desactiveSalto = true;
		saltoTransform.gameObject.SetActiveRecursively(true);
		yield return new WaitForSeconds(3 + 2);
		saltoTransform.gameObject.SetActiveRecursively(false);
		deslizTransform.gameObject.SetActiveRecursively(true);
		desactiveDesliz = true;
		yield return new WaitForSeconds(2 + 3);
		foxRunner.invalidateBoost = false;
		deslizTransform.gameObject.SetActiveRecursively(false);
		transform.gameObject.SetActiveRecursively(false);
		
	
	}
	
	public void Update()
	{
		if(desectiveMove)
		{
			// A tilt past 0.4 in both directions is needed; either order works, because each side
			// latches its own flag.
			float xInclimation = Input.acceleration.x;
			
			if(xInclimation > 0.4f)
				moveLeft = true;
			
			if(xInclimation < -0.4f)
				moveRight = true;
			
			if(moveLeft && moveRight)
			{
				moveTransform.gameObject.SetActiveRecursively(false);
				desectiveMove = false;
			}
		}
		
		if(desactiveSalto && foxRunner.saltando == true)
		{
			saltoTransform.gameObject.SetActiveRecursively(false);
			desactiveSalto = false;
		}
		
		// Clears invalidateBoost itself, because deactivating the object here ends Start before it
		// reaches its own reset.
		if(desactiveDesliz && foxRunner.isDown == true)
		{
			deslizTransform.gameObject.SetActiveRecursively(false);
			desactiveDesliz = false;
			foxRunner.invalidateBoost = false;
			transform.gameObject.SetActiveRecursively(false);
		}
		
	}
}
