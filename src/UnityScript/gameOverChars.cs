/*
 * Each time the object is enabled, shows only the game-over character that matches the saved
 * selectedCharacter and hides the other four.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class gameOverChars : MonoBehaviour
{
	private Animation mAnimation;

	public GameObject char01;

	public GameObject char02;

	public GameObject char03;

	public GameObject char04;

	public GameObject char05;

	private scoreGlobalUNL globalScoreUNL;

	public gameOverChars()
	{
	}

	public virtual void OnEnable()
	{
		StartCoroutine(disableChars());
	}

	/// <summary>
	/// Without an object tagged ScoreGlobalUNL, the first character is used. After a 0.1 s wait,
	/// exactly one of char01 to char05 is activated and the rest are deactivated; for example,
	/// selectedCharacter 3 enables char03 only. A value outside 1 to 5 leaves all five as they
	/// were.
	/// </summary>
	public virtual IEnumerator disableChars()
	{
		int numChar = 0;
		int lastChar = 0;
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL)
		{
			globalScoreUNL = (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL));
			numChar = globalScoreUNL.selectedCharacter;
		}
		else
		{
			numChar = 1;
		}
		yield return new WaitForSeconds(0.1f);
		Debug.Log("deshabilitando");
		if (numChar == 1)
		{
			char01.SetActiveRecursively(true);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 1;
		}
		if (numChar == 2)
		{
			char02.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 2;
		}
		if (numChar == 3)
		{
			char03.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 3;
		}
		if (numChar == 4)
		{
			char04.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 4;
		}
		if (numChar == 5)
		{
			char05.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			lastChar = 5;
		}
	}

	public virtual void Main()
	{
	}
}
