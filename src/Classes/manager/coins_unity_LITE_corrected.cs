/*
 * Counts collected coins, shows the count on a text mesh every frame, and feeds coin gains into
 * active coin missions when an object tagged ScoreGlobalUNL exists in the scene. Start and
 * resetScene both look up that object and launch CheckMissions. CheckMissions polls the coin count
 * once a second and adds each rise to the matching missions' progress. A mission that reaches its
 * target is passed to finishMission and triggers the completion animation through
 * seeCompletedlogo, which waits for any running play to end first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class coinsCount : MonoBehaviour {

	public int coins;
	private bool isGlobalMode;
	/// <summary>
	/// Set only when the ScoreGlobalUNL object is found; CheckMissions reads the three active
	/// mission slots and the selected character from it.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	/// <summary>
	/// Looked up only alongside globalScoreUNL, so seeCompletedlogo relies on CheckMissions having
	/// been started.
	/// </summary>
	private Animation mComplete;

	public TextMesh mText;

	/// <summary>
	/// Stopping all coroutines before zeroing coins ends the old poller, so the new CheckMissions
	/// measures gains from zero; otherwise two pollers would each add the same gains to the
	/// missions.
	/// </summary>
	public virtual void resetScene() {
		StopAllCoroutines();
		coins = 0;
		isGlobalMode = false;
		GameObject gbObject= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(gbObject) {
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gbObject.GetComponent(typeof(scoreGlobalUNL));
			// Assumes an object tagged MCompleted with an Animation exists whenever the global
			// score object does.
			mComplete = (Animation)GameObject.FindGameObjectWithTag("MCompleted").GetComponent(typeof(Animation));
			StartCoroutine(CheckMissions());
		}
 	}

	public virtual void Start () {
		isGlobalMode = false;
		GameObject gbObject= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(gbObject) {
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gbObject.GetComponent(typeof(scoreGlobalUNL));
			mComplete = (Animation)GameObject.FindGameObjectWithTag("MCompleted").GetComponent(typeof(Animation));
			StartCoroutine(CheckMissions());
		}
	}
	
	/// <summary>
	/// Rebuilt every frame, so any change to coins shows on the next frame.
	/// </summary>
	public virtual void Update () { mText.text = ""+coins; }

	/// <summary>
	/// Each mission local holds the active slot whose num matches and whose estado is 1, or null. A
	/// mission is nulled once finished, so it is reported only once per run.
	/// </summary>
	public virtual IEnumerator CheckMissions() {
		bool loop = true;
		genericMision mission01 = null;
		genericMision mission06 = null;
		genericMision mission13 = null;
		genericMision mission20 = null;
		genericMision mission27 = null;
		genericMision mission32 = null;

		genericMision mission04 = null;
		genericMision mission09 = null;
		genericMision mission16 = null;
		genericMision mission24 = null;
		genericMision mission31 = null;

		genericMision mission28 = null;
		// Slots are tested in the order M1, M2, M3, and the first match wins, so a number present
		// in two slots only updates the first.
		if(globalScoreUNL.activeM1.num == 28 && globalScoreUNL.activeM1.estado==1) mission28 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 28 && globalScoreUNL.activeM2.estado==1) mission28 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 28 && globalScoreUNL.activeM3.estado==1) mission28 = globalScoreUNL.activeM3;
		if(globalScoreUNL.activeM1.num == 1 && globalScoreUNL.activeM1.estado==1) mission01 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 1 && globalScoreUNL.activeM2.estado==1) mission01 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 1 && globalScoreUNL.activeM3.estado==1) mission01 = globalScoreUNL.activeM3;
		// Missions 1, 6, 13, 20, 27 and 32 restart their progress at zero whenever this poller
		// starts, so their targets must be reached within one run.
		if(mission01 != null) mission01.numCompletado = 0;
		if(globalScoreUNL.activeM1.num == 6 && globalScoreUNL.activeM1.estado==1) mission06 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 6 && globalScoreUNL.activeM2.estado==1) mission06 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 6 && globalScoreUNL.activeM3.estado==1) mission06 = globalScoreUNL.activeM3;
		if(mission06 != null) mission06.numCompletado = 0;
		if(globalScoreUNL.activeM1.num == 13 && globalScoreUNL.activeM1.estado==1) mission13 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 13 && globalScoreUNL.activeM2.estado==1) mission13 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 13 && globalScoreUNL.activeM3.estado==1) mission13 = globalScoreUNL.activeM3;
		if(mission13 != null) mission13.numCompletado = 0;
		if(globalScoreUNL.activeM1.num == 20 && globalScoreUNL.activeM1.estado==1) mission20 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 20 && globalScoreUNL.activeM2.estado==1) mission20 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 20 && globalScoreUNL.activeM3.estado==1) mission20 = globalScoreUNL.activeM3;
		if(mission20 != null) mission20.numCompletado = 0;
		if(globalScoreUNL.activeM1.num == 27 && globalScoreUNL.activeM1.estado==1) mission27 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 27 && globalScoreUNL.activeM2.estado==1) mission27 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 27 && globalScoreUNL.activeM3.estado==1) mission27 = globalScoreUNL.activeM3;
		if(mission27 != null) mission27.numCompletado = 0;
		if(globalScoreUNL.activeM1.num == 32 && globalScoreUNL.activeM1.estado==1) mission32 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 32 && globalScoreUNL.activeM2.estado==1) mission32 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 32 && globalScoreUNL.activeM3.estado==1) mission32 = globalScoreUNL.activeM3;
		if(mission32 != null) mission32.numCompletado = 0;
		
		// Missions 4, 9, 16, 24 and 31 are not reset, and neither is 28, so their progress carries
		// over from earlier runs.
		if(globalScoreUNL.activeM1.num == 4 && globalScoreUNL.activeM1.estado==1) mission04 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 4 && globalScoreUNL.activeM2.estado==1) mission04 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 4 && globalScoreUNL.activeM3.estado==1) mission04 = globalScoreUNL.activeM3;
		if(globalScoreUNL.activeM1.num == 9 && globalScoreUNL.activeM1.estado==1) mission09 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 9 && globalScoreUNL.activeM2.estado==1) mission09 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 9 && globalScoreUNL.activeM3.estado==1) mission09 = globalScoreUNL.activeM3;
		if(globalScoreUNL.activeM1.num == 16 && globalScoreUNL.activeM1.estado==1) mission16 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 16 && globalScoreUNL.activeM2.estado==1) mission16 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 16 && globalScoreUNL.activeM3.estado==1) mission16 = globalScoreUNL.activeM3;
		if(globalScoreUNL.activeM1.num == 24 && globalScoreUNL.activeM1.estado==1) mission24 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 24 && globalScoreUNL.activeM2.estado==1) mission24 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 24 && globalScoreUNL.activeM3.estado==1) mission24 = globalScoreUNL.activeM3;
		if(globalScoreUNL.activeM1.num == 31 && globalScoreUNL.activeM1.estado==1) mission31 = globalScoreUNL.activeM1;
		else if(globalScoreUNL.activeM2.num == 31 && globalScoreUNL.activeM2.estado==1) mission31 = globalScoreUNL.activeM2;
		else if(globalScoreUNL.activeM3.num == 31 && globalScoreUNL.activeM3.estado==1) mission31 = globalScoreUNL.activeM3;

	    // The snapshot is taken before the three-frame wait, so coins picked up during those
	    // frames still count on the first pass.
	    int lastCoins = coins;
		int plusCoins = 0;

		yield return null;
		yield return null;
		yield return null;
						
		while(loop) {
			// Example: lastCoins 40 and coins 47 give plusCoins 7, which is added to every tracked
			// mission in this pass.
			plusCoins = coins - lastCoins;
			if(mission28 != null) {
				// Mission 28 only gains while character 5 is selected, but its 300 target is
				// checked on every pass.
				if(globalScoreUNL.selectedCharacter == 5) mission28.numCompletado += plusCoins;
				if(mission28.numCompletado >= 300) {
					globalScoreUNL.finishMission(mission28);
					StartCoroutine(seeCompletedlogo());
					mission28 = null;
				}
			}

			// The resetting missions need 50, 100, 150, 200, 250 and 300. For example, mission01
			// at 45 plus 7 reaches 52, is finished, shows the logo and is dropped.
			if(mission01 != null) {
				mission01.numCompletado += plusCoins;
				if(mission01.numCompletado >= 50) {
					globalScoreUNL.finishMission(mission01);
					StartCoroutine(seeCompletedlogo());
					mission01 = null;
				}
			}
			if(mission06 != null) {
				mission06.numCompletado += plusCoins;
				if(mission06.numCompletado >= 100) {
					globalScoreUNL.finishMission(mission06);
					StartCoroutine(seeCompletedlogo());
					mission06 = null;
				}
			}
			if(mission13 != null) {
				mission13.numCompletado += plusCoins;
				if(mission13.numCompletado >= 150) {
					globalScoreUNL.finishMission(mission13);
					StartCoroutine(seeCompletedlogo());
					mission13 = null;
				}
			}
			if(mission20 != null) {
				mission20.numCompletado += plusCoins;
				if(mission20.numCompletado >= 200) {
					globalScoreUNL.finishMission(mission20);
					StartCoroutine(seeCompletedlogo());
					mission20 = null;
				}
			}
			if(mission27 != null) {
				mission27.numCompletado += plusCoins;
				if(mission27.numCompletado >= 250) {
					globalScoreUNL.finishMission(mission27);
					StartCoroutine(seeCompletedlogo());
					mission27 = null;
				}
			}
			if(mission32 != null) {
				mission32.numCompletado += plusCoins;
				if(mission32.numCompletado >= 300) {
					globalScoreUNL.finishMission(mission32);
					StartCoroutine(seeCompletedlogo());
					mission32 = null;
				}
			}
			
			// The carried-over missions need 500, 1000, 2500, 5000 and 10000.
			if(mission04 != null) {
				mission04.numCompletado += plusCoins;
				if(mission04.numCompletado >= 500) {
					globalScoreUNL.finishMission(mission04);
					StartCoroutine(seeCompletedlogo());
					mission04 = null;
				}
 			} 
			if(mission09 != null) {
				mission09.numCompletado += plusCoins;
				if(mission09.numCompletado >= 1000) {
					globalScoreUNL.finishMission(mission09);
					StartCoroutine(seeCompletedlogo());
					mission09 = null;
				}
			}
			if(mission16 != null) {
				mission16.numCompletado += plusCoins;
				if(mission16.numCompletado >= 2500) {
					globalScoreUNL.finishMission(mission16);
					StartCoroutine(seeCompletedlogo());
					mission16 = null;
				}
			}
			if(mission24 != null) {
				mission24.numCompletado += plusCoins;
				if(mission24.numCompletado >= 5000) {
					globalScoreUNL.finishMission(mission24);
					StartCoroutine(seeCompletedlogo());
					mission24 = null;
				}
			}
			if(mission31 != null) {
				mission31.numCompletado += plusCoins;
				if(mission31.numCompletado >= 10000) {
					globalScoreUNL.finishMission(mission31);
					StartCoroutine(seeCompletedlogo());
					mission31 = null;
				}
			}
			// Updating lastCoins only after every mission has been checked counts each gain
			// exactly once per pass.
			lastCoins = coins;

			// Because polling runs once a second, a mission finishes up to a second after its
			// target is reached, and all gains from that second land in the next pass.
			yield return new WaitForSeconds(1);
		}	
	}
	
	/// <summary>
	/// If the animation is already playing, this waits for it to end instead of restarting it, so a
	/// second completion in the same pass plays after the first.
	/// </summary>
	public virtual IEnumerator seeCompletedlogo() {
		while(mComplete.isPlaying) yield return null;
		mComplete.Play();
	}
	
 	public virtual void desactiveRenders() { desactivateChild(transform); }

	/// <summary>
	/// Recurses through children first, then disables this object's renderer. Objects stay active
	/// and only stop drawing.
	/// </summary>
	public virtual void desactivateChild (Transform parent) {
		foreach(Transform child in parent) desactivateChild(child);
		if(parent.renderer) parent.renderer.enabled = false;
	}
}
