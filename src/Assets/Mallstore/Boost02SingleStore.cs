/*
 * Drives a shop entry for the larger rocket item, bought one unit per purchase. Start looks up the
 * ScoreGlobalUNL object, fills the title, description, price from single03Cost and owned count
 * from numBoost02PU, and starts updateState. When clicked, the entry either hands numBoost02PU and
 * the cost to sureMenu and starts its purchase, or opens coinsMenu if totalCoins is below
 * single03Cost. Setting guiscroll.shouldActive to 0 in doClick keeps updateState from rewriting
 * the count until the flag turns non-zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class Boost02SingleStore : GenericTier
{
public TextMesh mText;
public TextMesh mTitle;
public TextMesh mTextMoney;
public TextMesh haveText;

	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode = false;	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	public Window guiscroll;
	
	
	/// <summary>
	/// The redraw coroutine begins here but waits at least two frames, so the labels below are
	/// written before it touches haveText.
	/// </summary>
	public override void Start () {
		isGlobalMode = false;
		GameObject globalScoreUNLObj;
		globalScoreUNLObj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalScoreUNLObj) {
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalScoreUNLObj.GetComponent(typeof(scoreGlobalUNL));	
			StartCoroutine(updateState());
		}	
		
		mTitle.text = GameGlobal.GetInstance().translate.traducir("MEGA ROCKET");
		mText.text = GameGlobal.GetInstance().translate.traducir("Leap ahead by 1,500 meters");
		// Leading zeros bring the price to five characters, so 1200 shows as "01200".
		string mText2 = globalScoreUNL.single03Cost.ToString();
		if (mText2.Length == 1)
			mText2 = "0000" + mText2;
		if (mText2.Length == 2)
			mText2 = "000" + mText2;
		if (mText2.Length == 3)
			mText2 = "00" + mText2;
		if (mText2.Length == 4)
			mText2 = "0" + mText2;	
			
		mTextMoney.text = mText2;
		
		int count = globalScoreUNL.numBoost02PU;
		string mText3 = count.ToString();
		// A single-digit count gets one leading zero, so 7 shows as "07".
		if (mText3.Length == 1) mText3 = "0" + mText3;
		
		haveText.text = mText3;
	}
	
		public override void customInit ()
	{
		Start();
	}
	
	   public override IEnumerator doClick ()
	{
		( (AudioSource) GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))) .Play();
		
		// Blocks the redraw started below until the flag is non-zero.
		guiscroll.shouldActive = 0;
		int cost; cost = 0;
		cost = globalScoreUNL.single03Cost;
		
		// The purchase path is taken when coins are at least the price.
		if (globalScoreUNL.totalCoins >= cost) {
			sureMenu.SetActiveRecursively(true);
			menuSure menuSureObj = (menuSure)sureMenu.GetComponent(typeof(menuSure));
			if (menuSureObj) { 
				menuSureObj.numBoost02PU = true; 
				menuSureObj.cost = cost;
				StartCoroutine(menuSureObj.purchase());
				StartCoroutine(updateState());
			}
		} else {
			coinsMenu.SetActiveRecursively(true);
			menuCoins menuCoinsObj = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
			if (menuCoinsObj) menuCoinsObj.moreCoins();
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}
					
	    /// <summary>
	    /// Updates haveText alone, after two frames and after the flag leaves 0.
	    /// </summary>
	    public override IEnumerator updateState()
	{
		
		yield return null;
		yield return null;//wait 2 frames		
		
		 while (guiscroll.shouldActive == 0)
			yield return null;
		
		
		int count = globalScoreUNL.numBoost02PU;
		string mText3 = count.ToString();
		if (mText3.Length == 1) mText3 = "0" + mText3;
		
		haveText.text = mText3;
	}
}
