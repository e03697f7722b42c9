/*
 * Runs the same timed move, jump and slide tutorial as Tutorial, but it is gated by the
 * ScoreGlobalUNL object instead of stage scores. Without that object the tutorial deactivates
 * itself. It is also skipped when the global firstTime value is greater than 2. Start shows the
 * move plane at 3–8.5 s, the jump plane at 15–20 s and the slide plane at 20–25 s, with boost
 * invalidated throughout. Update hides a plane early when its action is seen, and a slide ends
 * everything.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialUnl : MonoBehaviour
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
	
	private bool isGlobalMode;
	private scoreGlobalUNL globalScoreUNL;
	
	public TutorialUnl()
	{
	}
	
	public IEnumerator Start()
	{
		
		
		isGlobalMode = false;
		
		GameObject globalUNL  = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// When the object is missing, this method still runs to its next yield, so the lookups and
		// plane hiding below execute anyway.
		if ( globalUNL ){
			isGlobalMode = true;
			globalScoreUNL = globalUNL.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
		}
		else
			transform.gameObject.SetActiveRecursively(false);
		
	
		foxRunner  = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		thisTransform = transform;
		moveTransform = transform.Find("PlaneMove");
		moveTransform.gameObject.SetActiveRecursively(false);
		saltoTransform = transform.Find("PlaneSalto");
		saltoTransform.gameObject.SetActiveRecursively(false);
		deslizTransform = transform.Find("PlaneDesliz");
		deslizTransform.gameObject.SetActiveRecursively(false);
		
		
		// This check comes after the planes are hidden, so a skipped tutorial leaves them all
		// inactive.
		if ( isGlobalMode && globalScoreUNL.firstTime > 2 )
		{
			transform.gameObject.SetActiveRecursively(false);
			yield break;
		}
		
		
		yield return new WaitForSeconds(3);
		foxRunner.invalidateBoost = true;
		moveTransform.gameObject.SetActiveRecursively(true);
		moveLeft =false;
		moveRight = false;
		desectiveMove = true;
		yield return new WaitForSeconds(2.0f + 3.5f);
		moveTransform.gameObject.SetActiveRecursively(false);
		
		yield return new WaitForSeconds(3.5f + 3);
		desactiveSalto = true;
		saltoTransform.gameObject.SetActiveRecursively(true);
		yield return new WaitForSeconds(3.0f + 2);
		saltoTransform.gameObject.SetActiveRecursively(false);
		deslizTransform.gameObject.SetActiveRecursively(true);
		desactiveDesliz = true;
		yield return new WaitForSeconds(2.0f + 3);
		foxRunner.invalidateBoost = false;
		deslizTransform.gameObject.SetActiveRecursively(false);
		transform.gameObject.SetActiveRecursively(false);
		
	
	}
	
	public void Update()
	{
		if(desectiveMove)
		{
			// A tilt beyond 0.4 either way latches a side; both sides are needed to hide the move
			// plane.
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
		
		// Restores boost before deactivating, because the timed sequence in Start will not reach
		// its own reset.
		if(desactiveDesliz && foxRunner.isDown == true)
		{
			deslizTransform.gameObject.SetActiveRecursively(false);
			desactiveDesliz = false;
			foxRunner.invalidateBoost = false;
			transform.gameObject.SetActiveRecursively(false);
		}
		
	}
}
