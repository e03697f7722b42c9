/*
 * Shows a friend's ghost marker, a plane with name and score text, during a run in one of three
 * worlds. Start finds the shared score object and rail camera by tag, hides the marker, waits 5
 * seconds, then fills in and shows the ghost whose world matches mundoToLoad for 5 more seconds.
 * It also starts checkDistance, which polls the camera's run distance every 2 seconds to show the
 * marker near the ghost's score and hide it for good once that score is reached.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ghostGC : MonoBehaviour {

	public Renderer planoR;
	public TextMesh friendName;
	public TextMesh friendScore;
	
	private scoreGlobalUNL globalScoreUNL;
	private CameraRunnerUnl camRunner;

	// Use this for initialization
	IEnumerator Start () {
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalUNL) globalScoreUNL = (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL));
		camRunner =(CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
		planoR.enabled = false;
		friendName.renderer.enabled = false;
		friendScore.renderer.enabled = false;
		yield return new WaitForSeconds(5);
		string tempName = null;
		if(globalUNL)
		{
			
			// At most one of these three blocks runs, since each needs mundoToLoad to equal its
			// own world number.
			if(globalScoreUNL.isGhost01 && globalScoreUNL.mundoToLoad==1){
				tempName = globalScoreUNL.alias01Ghost;
				// Remove(9) keeps the first 9 characters, so a 12-letter alias shows 9.
				if(tempName.Length>= 10) tempName = tempName.Remove(9);
				friendName.text = tempName;
				friendScore.text = globalScoreUNL.value01Ghost.ToString();
				planoR.enabled = true;
				friendName.renderer.enabled = true;
				friendScore.renderer.enabled = true;
				StartCoroutine(checkDistance());
			}
			if(globalScoreUNL.isGhost02 && globalScoreUNL.mundoToLoad==2){
				tempName = globalScoreUNL.alias02Ghost;
				if(tempName.Length>= 10) tempName = tempName.Remove(9);
				friendName.text = tempName;
				friendScore.text = globalScoreUNL.value02Ghost.ToString();
				planoR.enabled = true;
				friendName.renderer.enabled = true;
				friendScore.renderer.enabled = true;
				StartCoroutine(checkDistance());
				
			}
			
			if(globalScoreUNL.isGhost03 && globalScoreUNL.mundoToLoad==3){
				tempName = globalScoreUNL.alias03Ghost;
				if(tempName.Length>= 10) tempName = tempName.Remove(9);
				friendName.text = tempName;
				friendScore.text = globalScoreUNL.value03Ghost.ToString();
				planoR.enabled = true;
				friendName.renderer.enabled = true;
				friendScore.renderer.enabled = true;
				StartCoroutine(checkDistance());
				
			}
			// This hides the marker even if checkDistance has just shown it; its next poll can
			// show it again.
			yield return new WaitForSeconds(5);
			planoR.enabled = false;
			friendName.renderer.enabled = false;
			friendScore.renderer.enabled = false;
		}
	}
	
	IEnumerator checkDistance(){
		bool loop = true;
		float distance = 0;
		float distance2 = 0;
		if(globalScoreUNL.isGhost01 && globalScoreUNL.mundoToLoad==1) distance2 = globalScoreUNL.value01Ghost;
		if(globalScoreUNL.isGhost02 && globalScoreUNL.mundoToLoad==2) distance2 = globalScoreUNL.value02Ghost;
		if(globalScoreUNL.isGhost03 && globalScoreUNL.mundoToLoad==3) distance2 = globalScoreUNL.value03Ghost;
		while(loop){
			distance = camRunner.distanceRunned;
			// With a ghost score of 1000 the marker shows from 750 and hides at 1000; if both are
			// passed between polls it is shown and hidden in the same pass.
			if((distance+250) >= distance2)
			{
				planoR.enabled = true;
				friendName.renderer.enabled = true;
				friendScore.renderer.enabled = true;
			}
			if(distance >= distance2)
			{
				planoR.enabled = false;
				friendName.renderer.enabled = false;
				friendScore.renderer.enabled = false;
				loop = false;
			}
			yield return new WaitForSeconds(2);
		}
	}
}
