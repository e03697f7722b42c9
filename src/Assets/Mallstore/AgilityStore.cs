/*
 * Drives a shop entry for a five-tier agility upgrade. Start finds the object tagged
 * ScoreGlobalUNL, keeps its scoreGlobalUNL component and starts updateState to draw the entry.
 * doClick picks the price of the next tier from numAgility. If totalCoins covers that price it
 * opens sureMenu with agilityPU and the cost and starts its purchase coroutine; otherwise it opens
 * coinsMenu. The two methods share guiscroll.shouldActive: doClick sets it to 0, and updateState
 * holds its redraw until the flag is non-zero again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
[System.Serializable]
public class AgilityStore : GenericTier
{
public TextMesh mText;
public TextMesh mTitle;
public TextMesh mTextMoney;
/// <summary>
/// Tier markers. updateState switches one on per owned tier, in order, so numAgility 2 lights
/// level1 and level2.
/// </summary>
public GameObject level1,level2,level3,level4,level5;

	/// <summary>
	/// Source of the tier count, the coin total and the tier prices; it stays null if no object
	/// carries the ScoreGlobalUNL tag.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode = false;	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	/// <summary>
	/// Its shouldActive flag links doClick to updateState, and a value of 0 holds the redraw.
	/// </summary>
	public Window guiscroll;				
	
	public override void Start () {
		isGlobalMode = false;
		GameObject globalScoreUNLObj;
		globalScoreUNLObj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalScoreUNLObj) {
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalScoreUNLObj.GetComponent(typeof(scoreGlobalUNL));	
			StartCoroutine(updateState());
		}	
	}
	
	 /// <summary>
	 /// Re-runs the tag lookup and restarts the redraw coroutine.
	 /// </summary>
	 public override void customInit ()
	{
		Start();
	}
	
	   /// <summary>
	   /// Does all its work on the first call and returns an empty enumerator, so it does nothing
	   /// per frame despite its IEnumerator type.
	   /// </summary>
	   public override IEnumerator doClick ()
	{
		( ( (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource)))).Play();
		Debug.Log("Click on magnet");
		// Zeroed before the branch so any started updateState waits; the fully upgraded branch
		// sets it back to 1 at once.
		guiscroll.shouldActive = 0;
		int cost; cost = 0;
		// numAgility n selects the price of tier n+1, so with two tiers owned the price is
		// power3Cost.
		if (globalScoreUNL.numAgility == 0)
			cost = globalScoreUNL.power1Cost;
		if (globalScoreUNL.numAgility == 1)
			cost = globalScoreUNL.power2Cost;
		if (globalScoreUNL.numAgility == 2)
			cost = globalScoreUNL.power3Cost;
		if (globalScoreUNL.numAgility == 3)
			cost = globalScoreUNL.power4Cost;
		if (globalScoreUNL.numAgility == 4)
			cost = globalScoreUNL.power5Cost;
		// With five or more tiers there is nothing to buy, so no menu opens and the flag is
		// restored.
		if (globalScoreUNL.numAgility >= 5)
			guiscroll.shouldActive = 1;
		else { 
			// Coins equal to the cost are enough.
			if (globalScoreUNL.totalCoins >= cost) {
				sureMenu.SetActiveRecursively(true);
				menuSure menuSureObj = (menuSure)sureMenu.GetComponent(typeof(menuSure));
				if (menuSureObj) {
					menuSureObj.agilityPU = true; // te rend plus agile
					menuSureObj.cost = cost;
					StartCoroutine(menuSureObj.purchase());
					StartCoroutine(updateState());
				}
			} else {
				coinsMenu.SetActiveRecursively(true);
				menuCoins menuCoinsObj = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
				if (menuCoinsObj) menuCoinsObj.moreCoins();
			}	
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}
	

	    /// <summary>
	    /// Redraws the entry from numAgility. Each later tier block overwrites the title, text and
	    /// price set by the one before, so the last block entered decides what shows.
	    /// </summary>
	    public override IEnumerator updateState()
	{
		// Two frames pass before the flag is first checked.
		yield return null;
		yield return null;//wait 2 frames		
		
		 while (guiscroll.shouldActive == 0)
			yield return null;
		
		// All markers are cleared first so a redraw never leaves a tier lit from an earlier count.
		level1.SetActiveRecursively(false);
		level2.SetActiveRecursively(false);
		level3.SetActiveRecursively(false);
		level4.SetActiveRecursively(false);
		level5.SetActiveRecursively(false);
		
		mText.text ="Te rend plus agile";
		mTitle.text = GameGlobal.GetInstance().translate.traducir("BUY AGILITY");
		mText.text = GameGlobal.GetInstance().translate.traducir("Moves faster from side to side");
		// The price is padded to five digits with leading zeros, so 250 shows as "00250"; five or
		// more digits are left as they are.
		string mText2 = globalScoreUNL.power1Cost.ToString();
		if (mText2.Length == 1)
			mText2 = "0000" + mText2;
		if (mText2.Length == 2)
			mText2 = "000" + mText2;
		if (mText2.Length == 3)
			mText2 = "00" + mText2;
		if (mText2.Length == 4)
			mText2 = "0" + mText2;	
				
		mTextMoney.text = mText2;
		
		// The price shown is for the next tier, the same one doClick charges.
		if (globalScoreUNL.numAgility > 0) {
			level1.SetActiveRecursively(true);
			mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE AGILITY");
			mText.text = GameGlobal.GetInstance().translate.traducir("Moves faster for 10 seconds");
			mText2 = globalScoreUNL.power2Cost.ToString();
			if (mText2.Length == 1)
				mText2 = "0000" + mText2;
			if (mText2.Length == 2)
				mText2 = "000" + mText2;
			if (mText2.Length == 3)
				mText2 = "00" + mText2;
			if (mText2.Length == 4)
				mText2 = "0" + mText2;	
			mTextMoney.text = mText2;
		}
		if (globalScoreUNL.numAgility > 1)  {
			level2.SetActiveRecursively(true);
			mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE AGILITY");
			mText.text = GameGlobal.GetInstance().translate.traducir("Moves faster for 15 seconds");
			mText2 = globalScoreUNL.power3Cost.ToString();
			if (mText2.Length == 1)
				mText2 = "0000" + mText2;
			if (mText2.Length == 2)
				mText2 = "000" + mText2;
			if (mText2.Length == 3)
				mText2 = "00" + mText2;
			if (mText2.Length == 4)
				mText2 = "0" + mText2;	
			mTextMoney.text = mText2;
		}
		if (globalScoreUNL.numAgility > 2)  {
			level3.SetActiveRecursively(true);
			mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE AGILITY");
			mText.text =  GameGlobal.GetInstance().translate.traducir("Moves faster for 20 seconds");
			mText2 = globalScoreUNL.power4Cost.ToString();
			if (mText2.Length == 1)
				mText2 = "0000" + mText2;
			if (mText2.Length == 2)
				mText2 = "000" + mText2;
			if (mText2.Length == 3)
				mText2 = "00" + mText2;
			if (mText2.Length == 4)
				mText2 = "0" + mText2;	
			mTextMoney.text = mText2;
		}
		if (globalScoreUNL.numAgility > 3)  {
			level4.SetActiveRecursively(true);
			mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE AGILITY");
			mText.text =  GameGlobal.GetInstance().translate.traducir("Moves faster for 30 seconds");
			mText2 = globalScoreUNL.power5Cost.ToString();
			if (mText2.Length == 1)
				mText2 = "0000" + mText2;
			if (mText2.Length == 2)
				mText2 = "000" + mText2;
			if (mText2.Length == 3)
				mText2 = "00" + mText2;
			if (mText2.Length == 4)
				mText2 = "0" + mText2;	
			mTextMoney.text = mText2;
		}
		// Fully upgraded: the description is cleared and the price reads 00000.
		if (globalScoreUNL.numAgility > 4)  {
			level5.SetActiveRecursively(true);
			mText.text = string.Empty;
			mTitle.text = GameGlobal.GetInstance().translate.traducir("AGILITY");
			mTextMoney.text = "00000";
		}
		
		// The language is the name of the system language unless the stored "language" preference
		// is zh-Hans, which counts as Chinese.
		string localLanguage = Application.systemLanguage.ToString();
		if (PlayerPrefs.GetString("language") == "zh-Hans")
			localLanguage = "Chinese";	
		// For Chinese, Japanese or Korean, the TextMeshChanger on the first grandchild of the
		// title and text meshes is told to refresh; those children must exist.
		if (localLanguage == "Chinese" || localLanguage == "Japanese" || localLanguage == "Korean"){		
			StartCoroutine(((TextMeshChanger)((mTitle.transform.GetChild(0)).GetChild(0)).GetComponent(typeof(TextMeshChanger)))	.forceUpdate());
			StartCoroutine(((TextMeshChanger)((mText.transform.GetChild(0)).GetChild(0)).GetComponent(typeof(TextMeshChanger)))	.forceUpdate());
		}
	}
}
