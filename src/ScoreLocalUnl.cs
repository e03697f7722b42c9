/*
 * Tracks progress on missions held by the scene's scoreGlobalUNL object by counting increases of
 * the shoes field. Awake, or resetScene later, finds that object by tag, copies its power-up
 * counts and starts CheckMissions. CheckMissions picks the active missions it handles, then once a
 * second adds the change in shoes to each one's numCompletado. When a mission reaches its
 * threshold it is passed back through finishMission or finishMonthlyMission, and seeCompletedlogo
 * plays the MCompleted animation. Without a ScoreGlobalUNL-tagged object nothing is copied and no
 * mission is tracked.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreLocalUnl : MonoBehaviour
{
	public bool inPause;
	public int numTurboPU;
	public int numBebidaPU;
	public int numFantasma;
	public int numImanPU;
	public int numEscudoPU;
	public int numAgilityPU;
	/// <summary>
	/// Set true once a ScoreGlobalUNL-tagged object is found and stays false otherwise.
	/// </summary>
	private bool isGlobalMode;
	/// <summary>
	/// CheckMissions reads the active mission slots from this object and reports completions back
	/// to it; it stays null when no tagged object exists.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	/// <summary>
	/// CheckMissions samples this once a second, and only the difference from the previous sample
	/// counts toward missions, so its absolute value does not matter.
	/// </summary>
	public int shoes;
	/// <summary>
	/// Animation on the MCompleted-tagged object, played by seeCompletedlogo.
	/// </summary>
	private Animation mComplete;

	public void Awake()
	{
		GameObject gORScoreGlobalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// A Unity object converts to false when it is null or destroyed, so the whole setup is
		// skipped if there is no global score object.
		if ((bool)gORScoreGlobalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gORScoreGlobalUNL.GetComponent(typeof(scoreGlobalUNL));
			numTurboPU = globalScoreUNL.numTurboPU;
			numBebidaPU = globalScoreUNL.numBebidaPU;
			numFantasma = globalScoreUNL.numFantasma;
			numImanPU = globalScoreUNL.numImanPU;
			// The source field here is numAgility, not numAgilityPU.
			numAgilityPU = globalScoreUNL.numAgility;
			numEscudoPU = globalScoreUNL.numEscudoPU;
			// Requires an MCompleted-tagged object whenever the global object exists, because a
			// null result here throws before CheckMissions is started.
			mComplete = (Animation)GameObject.FindGameObjectWithTag("MCompleted").GetComponent(typeof(Animation));
			// Started by name so that resetScene can stop it by the same name.
			StartCoroutine("CheckMissions");
		}
	}

	/// <summary>
	/// Repeats the Awake setup, re-reading the power-up counts and restarting mission tracking from
	/// a fresh lookup and baseline.
	/// </summary>
	public virtual void resetScene()
	{
		GameObject gORScoreGlobalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if ((bool)gORScoreGlobalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gORScoreGlobalUNL.GetComponent(typeof(scoreGlobalUNL));
			numTurboPU = globalScoreUNL.numTurboPU;
			numBebidaPU = globalScoreUNL.numBebidaPU;
			numFantasma = globalScoreUNL.numFantasma;
			numImanPU = globalScoreUNL.numImanPU;
			numAgilityPU = globalScoreUNL.numAgility;
			numEscudoPU = globalScoreUNL.numEscudoPU;
			mComplete = (Animation)GameObject.FindGameObjectWithTag("MCompleted").GetComponent(typeof(Animation));
			// Stops the running tracker first so that only one copy exists; two copies would each
			// add every increase of shoes, counting it twice.
			StopCoroutine("CheckMissions");
			StartCoroutine("CheckMissions");
		}
	}

	public virtual void Start()
	{
		// Runs after Awake, and CheckMissions takes its first shoes baseline synchronously inside
		// Awake, before this assignment.
		shoes = 0;
	}

	/// <summary>
	/// Runs synchronously up to its first yield, so the slot lookup, the progress resets and the
	/// shoes baseline all happen inside the Awake or resetScene call that starts it. loop00 is
	/// never cleared, so the loop runs until the coroutine is stopped or the object is disabled or
	/// destroyed.
	/// </summary>
	public virtual IEnumerator CheckMissions()
	{
		bool loop00 = true;
		genericMision mission02 = null;
		genericMision mission07 = null;
		genericMision mission14 = null;
		genericMision mission25 = null;
		genericMision mission27 = null;
		genericMision mission03 = null;
		genericMision mission08 = null;
		genericMision mission22 = null;
		genericMision mission15 = null;
		genericMision mission21 = null;
		genericMision mission29 = null;
		genericMision mission102 = null;
		genericMision mission105 = null;
		genericMision mission108 = null;
		genericMision mission111 = null;
		// At most one of these four tests can match, since all of them read the single
		// activeMonthly slot; a match also needs estado equal to 1.
		if (globalScoreUNL.activeMonthly.num == 102 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission102 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 105 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission105 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 108 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission108 = globalScoreUNL.activeMonthly;
		}
		if (globalScoreUNL.activeMonthly.num == 111 && globalScoreUNL.activeMonthly.estado == 1)
		{
			mission111 = globalScoreUNL.activeMonthly;
		}
		// Monthly progress restarts from zero every time tracking starts.
		if (mission102 != null)
		{
			mission102.numCompletado = 0;
		}
		if (mission105 != null)
		{
			mission105.numCompletado = 0;
		}
		if (mission108 != null)
		{
			mission108.numCompletado = 0;
		}
		if (mission111 != null)
		{
			mission111.numCompletado = 0;
		}
		// Slots are tested in the order activeM1, activeM2, activeM3, and the first one with this
		// num and estado 1 wins. Mission 22 is not zeroed afterwards, so any count it already
		// holds carries into this run.
		if (globalScoreUNL.activeM1.num == 22 && globalScoreUNL.activeM1.estado == 1)
		{
			mission22 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 22 && globalScoreUNL.activeM2.estado == 1)
			{
				mission22 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 22 && globalScoreUNL.activeM3.estado == 1)
				{
					mission22 = globalScoreUNL.activeM3;
				}
			}
		}
		if (globalScoreUNL.activeM1.num == 2 && globalScoreUNL.activeM1.estado == 1)
		{
			mission02 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 2 && globalScoreUNL.activeM2.estado == 1)
			{
				mission02 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 2 && globalScoreUNL.activeM3.estado == 1)
				{
					mission02 = globalScoreUNL.activeM3;
				}
			}
		}
		// Missions 02, 07, 14, 25 and 27 restart from zero each time tracking starts.
		if (mission02 != null)
		{
			mission02.numCompletado = 0;
		}
		if (globalScoreUNL.activeM1.num == 7 && globalScoreUNL.activeM1.estado == 1)
		{
			mission07 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 7 && globalScoreUNL.activeM2.estado == 1)
			{
				mission07 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 7 && globalScoreUNL.activeM3.estado == 1)
				{
					mission07 = globalScoreUNL.activeM3;
				}
			}
		}
		if (mission07 != null)
		{
			mission07.numCompletado = 0;
		}
		if (globalScoreUNL.activeM1.num == 14 && globalScoreUNL.activeM1.estado == 1)
		{
			mission14 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 14 && globalScoreUNL.activeM2.estado == 1)
			{
				mission14 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 14 && globalScoreUNL.activeM3.estado == 1)
				{
					mission14 = globalScoreUNL.activeM3;
				}
			}
		}
		if (mission14 != null)
		{
			mission14.numCompletado = 0;
		}
		if (globalScoreUNL.activeM1.num == 25 && globalScoreUNL.activeM1.estado == 1)
		{
			mission25 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 25 && globalScoreUNL.activeM2.estado == 1)
			{
				mission25 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 25 && globalScoreUNL.activeM3.estado == 1)
				{
					mission25 = globalScoreUNL.activeM3;
				}
			}
		}
		if (mission25 != null)
		{
			mission25.numCompletado = 0;
		}
		if (globalScoreUNL.activeM1.num == 27 && globalScoreUNL.activeM1.estado == 1)
		{
			mission27 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 27 && globalScoreUNL.activeM2.estado == 1)
			{
				mission27 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 27 && globalScoreUNL.activeM3.estado == 1)
				{
					mission27 = globalScoreUNL.activeM3;
				}
			}
		}
		if (mission27 != null)
		{
			mission27.numCompletado = 0;
		}
		// No reset follows the lookups from here on, so missions 03, 08, 15, 21 and 29 add this
		// run's increases onto their stored numCompletado.
		if (globalScoreUNL.activeM1.num == 3 && globalScoreUNL.activeM1.estado == 1)
		{
			mission03 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 3 && globalScoreUNL.activeM2.estado == 1)
			{
				mission03 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 3 && globalScoreUNL.activeM3.estado == 1)
				{
					mission03 = globalScoreUNL.activeM3;
				}
			}
		}
		if (globalScoreUNL.activeM1.num == 8 && globalScoreUNL.activeM1.estado == 1)
		{
			mission08 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 8 && globalScoreUNL.activeM2.estado == 1)
			{
				mission08 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 8 && globalScoreUNL.activeM3.estado == 1)
				{
					mission08 = globalScoreUNL.activeM3;
				}
			}
		}
		if (globalScoreUNL.activeM1.num == 15 && globalScoreUNL.activeM1.estado == 1)
		{
			mission15 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 15 && globalScoreUNL.activeM2.estado == 1)
			{
				mission15 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 15 && globalScoreUNL.activeM3.estado == 1)
				{
					mission15 = globalScoreUNL.activeM3;
				}
			}
		}
		if (globalScoreUNL.activeM1.num == 21 && globalScoreUNL.activeM1.estado == 1)
		{
			mission21 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 21 && globalScoreUNL.activeM2.estado == 1)
			{
				mission21 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 21 && globalScoreUNL.activeM3.estado == 1)
				{
					mission21 = globalScoreUNL.activeM3;
				}
			}
		}
		if (globalScoreUNL.activeM1.num == 29 && globalScoreUNL.activeM1.estado == 1)
		{
			mission29 = globalScoreUNL.activeM1;
		}
		else
		{
			if (globalScoreUNL.activeM2.num == 29 && globalScoreUNL.activeM2.estado == 1)
			{
				mission29 = globalScoreUNL.activeM2;
			}
			else
			{
				if (globalScoreUNL.activeM3.num == 29 && globalScoreUNL.activeM3.estado == 1)
				{
					mission29 = globalScoreUNL.activeM3;
				}
			}
		}
		// Baseline for the first delta.
		int lastShoes = shoes;
		int plusShoes = 0;
		// Three frames pass before the first comparison.
		yield return null;
		yield return null;
		yield return null;
		while (loop00)
		{
			// Example: if shoes goes from 12 to 17 within one second, plusShoes is 5 and is added
			// to every tracked mission. A drop in shoes gives a negative value that lowers the
			// counts.
			plusShoes = shoes - lastShoes;
			if (mission102 != null)
			{
				mission102.numCompletado = mission102.numCompletado + plusShoes;
				// Each mission has its own threshold and the test uses >=, so an overshoot still
				// finishes it. Nulling the local after finishing stops further counting and
				// prevents a second finish call for the same mission.
				if (mission102.numCompletado >= 45)
				{
					globalScoreUNL.finishMonthlyMission(mission102);
					StartCoroutine(seeCompletedlogo());
					mission102 = null;
				}
			}
			if (mission105 != null)
			{
				mission105.numCompletado = mission105.numCompletado + plusShoes;
				if (mission105.numCompletado >= 60)
				{
					globalScoreUNL.finishMonthlyMission(mission105);
					StartCoroutine(seeCompletedlogo());
					mission105 = null;
				}
			}
			if (mission108 != null)
			{
				mission108.numCompletado = mission108.numCompletado + plusShoes;
				if (mission108.numCompletado >= 55)
				{
					globalScoreUNL.finishMonthlyMission(mission108);
					StartCoroutine(seeCompletedlogo());
					mission108 = null;
				}
			}
			if (mission111 != null)
			{
				mission111.numCompletado = mission111.numCompletado + plusShoes;
				if (mission111.numCompletado >= 55)
				{
					globalScoreUNL.finishMonthlyMission(mission111);
					StartCoroutine(seeCompletedlogo());
					mission111 = null;
				}
			}
			if (mission22 != null)
			{
				// Progress is only added while selectedCharacter is 4, but the threshold is tested
				// on every tick, so a stored count of 30 or more finishes the mission on the first
				// tick whatever the character.
				if (globalScoreUNL.selectedCharacter == 4)
				{
					mission22.numCompletado = mission22.numCompletado + plusShoes;
				}
				if (mission22.numCompletado >= 30)
				{
					globalScoreUNL.finishMission(mission22);
					StartCoroutine(seeCompletedlogo());
					mission22 = null;
				}
			}
			if (mission02 != null)
			{
				mission02.numCompletado = mission02.numCompletado + plusShoes;
				// Example: starting from 0, increases of 4 and then 7 give 4 and then 11, so the
				// second tick reaches 10 and finishes the mission.
				if (mission02.numCompletado >= 10)
				{
					globalScoreUNL.finishMission(mission02);
					StartCoroutine(seeCompletedlogo());
					mission02 = null;
				}
			}
			if (mission07 != null)
			{
				mission07.numCompletado = mission07.numCompletado + plusShoes;
				if (mission07.numCompletado >= 25)
				{
					globalScoreUNL.finishMission(mission07);
					StartCoroutine(seeCompletedlogo());
					mission07 = null;
				}
			}
			if (mission14 != null)
			{
				mission14.numCompletado = mission14.numCompletado + plusShoes;
				if (mission14.numCompletado >= 30)
				{
					globalScoreUNL.finishMission(mission14);
					StartCoroutine(seeCompletedlogo());
					mission14 = null;
				}
			}
			if (mission25 != null)
			{
				mission25.numCompletado = mission25.numCompletado + plusShoes;
				if (mission25.numCompletado >= 35)
				{
					globalScoreUNL.finishMission(mission25);
					StartCoroutine(seeCompletedlogo());
					mission25 = null;
				}
			}
			if (mission27 != null)
			{
				mission27.numCompletado = mission27.numCompletado + plusShoes;
				if (mission27.numCompletado >= 40)
				{
					globalScoreUNL.finishMission(mission27);
					StartCoroutine(seeCompletedlogo());
					mission27 = null;
				}
			}
			if (mission03 != null)
			{
				mission03.numCompletado = mission03.numCompletado + plusShoes;
				if (mission03.numCompletado >= 30)
				{
					globalScoreUNL.finishMission(mission03);
					StartCoroutine(seeCompletedlogo());
					mission03 = null;
				}
			}
			if (mission08 != null)
			{
				mission08.numCompletado = mission08.numCompletado + plusShoes;
				if (mission08.numCompletado >= 50)
				{
					globalScoreUNL.finishMission(mission08);
					StartCoroutine(seeCompletedlogo());
					mission08 = null;
				}
			}
			if (mission15 != null)
			{
				mission15.numCompletado = mission15.numCompletado + plusShoes;
				if (mission15.numCompletado >= 75)
				{
					globalScoreUNL.finishMission(mission15);
					StartCoroutine(seeCompletedlogo());
					mission15 = null;
				}
			}
			if (mission21 != null)
			{
				mission21.numCompletado = mission21.numCompletado + plusShoes;
				if (mission21.numCompletado >= 150)
				{
					globalScoreUNL.finishMission(mission21);
					StartCoroutine(seeCompletedlogo());
					mission21 = null;
				}
			}
			if (mission29 != null)
			{
				mission29.numCompletado = mission29.numCompletado + plusShoes;
				if (mission29.numCompletado >= 350)
				{
					globalScoreUNL.finishMission(mission29);
					StartCoroutine(seeCompletedlogo());
					mission29 = null;
				}
			}
			// The baseline is updated only after every mission has been processed, so all of them
			// see the same delta on a tick.
			lastShoes = shoes;
			// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the tracker does not
			// advance.
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Waits while the completion animation plays and only then plays it, so a completion during a
	/// playback does not restart the clip midway. Several completions on one tick each start their
	/// own waiter.
	/// </summary>
	public virtual IEnumerator seeCompletedlogo()
	{
		while (mComplete.isPlaying)
		{
			yield return null;
		}
		mComplete.Play();
	}

	public virtual void Main()
	{
	}
}
