/*
 * Activates the bike model that matches the saved selectedBike and wires it into the rider. Its
 * Animation goes to mAnim.biciAnim, and the Renderer of its BICI child goes to the FoxChocaCon
 * found by tag. Start reads the selection once, marks the component ready and runs OnBecameVisible
 * directly; Unity calls OnBecameVisible again whenever a renderer on this object becomes visible.
 * Each pass re-reads selectedBike, so a changed choice is picked up the next time the bike is
 * shown, unless MenuGUI reports inPlayMode.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class inGame_selectBike01 : MonoBehaviour
{
	public GameObject bike01;

	public GameObject bike02;

	public GameObject bike03;

	public GameObject bike04;

	public GameObject bike05;

	public GameObject bike06;

	public AnimationFoxUnl mAnim;

	private scoreGlobalUNL globalScoreUNL;

	/// <summary>
	/// Set to 1 in the constructor and whenever scoreGlobalUNL is missing.
	/// </summary>
	private int numBike;

	private bool isStarted;

	private FoxChocaCon mFoxChoca;

	public inGame_selectBike01()
	{
		numBike = 1;
	}

	public virtual void Start()
	{
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL)
		{
			globalScoreUNL = (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL));
			numBike = globalScoreUNL.selectedBike;
		}
		else
		{
			numBike = 1;
		}
		isStarted = true;
		OnBecameVisible();
	}

	public virtual void OnBecameVisible()
	{
		// isStarted keeps Unity's visibility callback from running before Start has looked up
		// globalScoreUNL.
		if (!isStarted)
		{
			return;
		}
		if (((MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI))).inPlayMode)
		{
			return;
		}
		if (globalScoreUNL)
		{
			numBike = globalScoreUNL.selectedBike;
		}
		else
		{
			numBike = 1;
		}
		mFoxChoca = (FoxChocaCon)GameObject.FindGameObjectWithTag("FoxCollider").GetComponent(typeof(FoxChocaCon));
		// Only the block matching numBike runs. For 4, bike04 is enabled, bikes 1 to 3, 5 and 6
		// are disabled, and bike04's BICI renderer becomes malla01. Each bike needs a child named
		// BICI with a Renderer. A value outside 1 to 6 switches no bike but still reaches the
		// calls below.
		if (numBike == 1)
		{
			mAnim.biciAnim = (Animation)bike01.GetComponent(typeof(Animation));
			bike01.SetActiveRecursively(true);
			bike02.SetActiveRecursively(false);
			bike03.SetActiveRecursively(false);
			bike04.SetActiveRecursively(false);
			bike05.SetActiveRecursively(false);
			bike06.SetActiveRecursively(false);
			mFoxChoca.malla01 = (Renderer)((Renderer)((Transform)bike01.transform.Find("BICI")).GetComponent(typeof(Renderer)));
		}
		if (numBike == 2)
		{
			mAnim.biciAnim = (Animation)bike02.GetComponent(typeof(Animation));
			bike02.SetActiveRecursively(true);
			bike01.SetActiveRecursively(false);
			bike03.SetActiveRecursively(false);
			bike04.SetActiveRecursively(false);
			bike05.SetActiveRecursively(false);
			bike06.SetActiveRecursively(false);
			mFoxChoca.malla01 = (Renderer)((Renderer)((Transform)bike02.transform.Find("BICI")).GetComponent(typeof(Renderer)));
		}
		if (numBike == 3)
		{
			mAnim.biciAnim = (Animation)bike03.GetComponent(typeof(Animation));
			bike03.SetActiveRecursively(true);
			bike01.SetActiveRecursively(false);
			bike02.SetActiveRecursively(false);
			bike04.SetActiveRecursively(false);
			bike05.SetActiveRecursively(false);
			bike06.SetActiveRecursively(false);
			mFoxChoca.malla01 = (Renderer)((Renderer)((Transform)bike03.transform.Find("BICI")).GetComponent(typeof(Renderer)));
		}
		if (numBike == 4)
		{
			mAnim.biciAnim = (Animation)bike04.GetComponent(typeof(Animation));
			bike04.SetActiveRecursively(true);
			bike01.SetActiveRecursively(false);
			bike02.SetActiveRecursively(false);
			bike03.SetActiveRecursively(false);
			bike05.SetActiveRecursively(false);
			bike06.SetActiveRecursively(false);
			mFoxChoca.malla01 = (Renderer)((Renderer)((Transform)bike04.transform.Find("BICI")).GetComponent(typeof(Renderer)));
		}
		if (numBike == 5)
		{
			mAnim.biciAnim = (Animation)bike05.GetComponent(typeof(Animation));
			bike05.SetActiveRecursively(true);
			bike01.SetActiveRecursively(false);
			bike02.SetActiveRecursively(false);
			bike03.SetActiveRecursively(false);
			bike04.SetActiveRecursively(false);
			bike06.SetActiveRecursively(false);
			mFoxChoca.malla01 = (Renderer)((Renderer)((Transform)bike05.transform.Find("BICI")).GetComponent(typeof(Renderer)));
		}
		if (numBike == 6)
		{
			mAnim.biciAnim = (Animation)bike06.GetComponent(typeof(Animation));
			bike06.SetActiveRecursively(true);
			bike01.SetActiveRecursively(false);
			bike02.SetActiveRecursively(false);
			bike03.SetActiveRecursively(false);
			bike04.SetActiveRecursively(false);
			bike05.SetActiveRecursively(false);
			mFoxChoca.malla01 = (Renderer)((Renderer)((Transform)bike06.transform.Find("BICI")).GetComponent(typeof(Renderer)));
		}
		// setCharacter, then setUpAgility on the FoxfRunnerUnl tagged FoxTag, run after malla01
		// and biciAnim have been assigned for the chosen bike.
		mFoxChoca.setCharacter();
		((FoxfRunnerUnl)GameObject.FindGameObjectWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl))).setUpAgility();
	}

	public virtual void Main()
	{
	}
}
