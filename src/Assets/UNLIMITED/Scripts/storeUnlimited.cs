/*
 * Runs one store button that sells an agility power-up in up to five levels and shows how far the
 * player has upgraded it. Start finds the shared score object and the scroll list by tag. It can
 * swap the description font for some languages, then draws the level markers, the description and
 * the next cost. clickMePU uses the owned level in globalScoreUNL to choose a price and opens
 * either the confirm menu or the coins menu. updateState redraws the same display, but only after
 * guiscroll.focus returns to 0; OnEnable and a confirmed purchase both start it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BAgility : ButtonPU
{
	/// <summary>
	/// Description text; its wording depends on the owned level and is replaced on every redraw.
	/// </summary>
	public TextMesh mText;

	/// <summary>
	/// Price label, always written as at least five digits, with "00000" once every level is owned.
	/// </summary>
	public TextMesh mTextMoney;

	/// <summary>
	/// level1 to level5 are markers that are lit cumulatively, so numAgility 3 shows level1, level2
	/// and level3.
	/// </summary>
	public GameObject level1;

	public GameObject level2;

	public GameObject level3;

	public GameObject level4;

	public GameObject level5;

	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	/// <summary>
	/// Confirm dialog that is shown when the player can afford the next level.
	/// </summary>
	public GameObject sureMenu;

	/// <summary>
	/// Dialog that is shown instead when totalCoins is below the next price.
	/// </summary>
	public GameObject coinsMenu;

	/// <summary>
	/// Scroll list whose focus value gates updateState and is reset to 0 when the power-up is
	/// already maxed.
	/// </summary>
	private guiScrollList guiscroll;

	public BAgility()
	{
	}

	public virtual void OnEnable()
	{
		// updateState waits two frames before it reads any field, so on the first enable Start has
		// already assigned guiscroll and globalScoreUNL.
		StartCoroutine_Auto(updateState());
	}

	protected virtual void Start()
	{
		guiscroll = (guiScrollList) GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		isGlobalMode = false;
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
			// The four language blocks below apply the same font swap, so if more than one
			// condition matches, the result is still the same.
			if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
			{
				Shader mShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				// The font comes from the storeUnlimited component on the object tagged
				// "storeCam". The text renderer's material and shader are then replaced and its
				// colour set to white so the new font shows.
				Font CKJFontRef = ((storeUnlimited) GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = CKJFontRef;
				((Component) ((Component) mText).transform).renderer.material = CKJFontRef.material;
				((Component) ((Component) mText).transform).renderer.material.shader = mShader;
				((Component) ((Component) mText).transform).renderer.material.SetColor("_Color", Color.white);
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				Shader mShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font CKJFontRef = ((storeUnlimited) GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = CKJFontRef;
				((Component) ((Component) mText).transform).renderer.material = CKJFontRef.material;
				((Component) ((Component) mText).transform).renderer.material.shader = mShader;
				((Component) ((Component) mText).transform).renderer.material.SetColor("_Color", Color.white);
			}
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				Shader mShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font CKJFontRef = ((storeUnlimited) GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = CKJFontRef;
				((Component) ((Component) mText).transform).renderer.material = CKJFontRef.material;
				((Component) ((Component) mText).transform).renderer.material.shader = mShader;
				((Component) ((Component) mText).transform).renderer.material.SetColor("_Color", Color.white);
			}
			if (Application.systemLanguage == SystemLanguage.Russian)
			{
				Shader mShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font CKJFontRef = ((storeUnlimited) GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = CKJFontRef;
				((Component) ((Component) mText).transform).renderer.material = CKJFontRef.material;
				((Component) ((Component) mText).transform).renderer.material.shader = mShader;
				((Component) ((Component) mText).transform).renderer.material.SetColor("_Color", Color.white);
			}
		}
		// Every marker is hidden first so that the cumulative checks below can switch on exactly
		// the owned ones.
		level1.SetActiveRecursively(false);
		level2.SetActiveRecursively(false);
		level3.SetActiveRecursively(false);
		level4.SetActiveRecursively(false);
		level5.SetActiveRecursively(false);
		mText.text = "PURCHASE THE AGILITY\nMove faster from side to side";
		// Pads the cost to five characters; because the checks run in order, a padded string is
		// already length 5 and skips the later ones. For example, 250 becomes "250", which has
		// length 3 and so becomes "00250". Costs with six or more digits stay as they are.
		string tempString = globalScoreUNL.power1Cost.ToString();
		if (tempString.Length == 1)
		{
			tempString = "0000" + tempString;
		}
		if (tempString.Length == 2)
		{
			tempString = "000" + tempString;
		}
		if (tempString.Length == 3)
		{
			tempString = "00" + tempString;
		}
		if (tempString.Length == 4)
		{
			tempString = "0" + tempString;
		}
		mTextMoney.text = tempString;
		// Each higher threshold overwrites the text and price set by the one before it. With
		// numAgility 3 the display ends on the "19s" text and power4Cost, with three markers lit.
		if (globalScoreUNL.numAgility > 0)
		{
			level1.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 9s";
			tempString = globalScoreUNL.power2Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		if (globalScoreUNL.numAgility > 1)
		{
			level2.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 12s";
			tempString = globalScoreUNL.power3Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		if (globalScoreUNL.numAgility > 2)
		{
			level3.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 19s";
			tempString = globalScoreUNL.power4Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		if (globalScoreUNL.numAgility > 3)
		{
			level4.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 24s";
			tempString = globalScoreUNL.power5Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		// At five or more levels, nothing remains to buy, so the price is shown as zeros.
		if (globalScoreUNL.numAgility > 4)
		{
			level5.SetActiveRecursively(true);
			mText.text = "THE AGILITY\n";
			mTextMoney.text = "00000";
		}
	}

	public override void clickMePU()
	{
		// Picks the price of the next level, so numAgility 2 gives power3Cost. At five or more,
		// myCost stays 0 and that branch never uses it.
		int myCost = default(int);
		if (globalScoreUNL.numAgility == 0)
		{
			myCost = globalScoreUNL.power1Cost;
		}
		if (globalScoreUNL.numAgility == 1)
		{
			myCost = globalScoreUNL.power2Cost;
		}
		if (globalScoreUNL.numAgility == 2)
		{
			myCost = globalScoreUNL.power3Cost;
		}
		if (globalScoreUNL.numAgility == 3)
		{
			myCost = globalScoreUNL.power4Cost;
		}
		if (globalScoreUNL.numAgility == 4)
		{
			myCost = globalScoreUNL.power5Cost;
		}
		// A maxed power-up starts no purchase; setting focus back to 0 is the only effect.
		if (globalScoreUNL.numAgility >= 5)
		{
			guiscroll.focus = 0;
		}
		else if (globalScoreUNL.totalCoins >= myCost)
		{
			// The confirm script receives the agility flag and the price, then runs its purchase
			// coroutine. updateState starts alongside it and redraws only after guiscroll.focus is
			// 0.
			sureMenu.SetActiveRecursively(true);
			menuSure mSureScript = (menuSure) sureMenu.GetComponent(typeof(menuSure));
			// If the confirm menu has no menuSure component, nothing else happens, although the
			// menu has already been activated.
			if ((bool) mSureScript)
			{
				mSureScript.agilityPU = true;
				mSureScript.cost = myCost;
				StartCoroutine_Auto(mSureScript.purchase());
				StartCoroutine_Auto(updateState());
			}
		}
		else
		{
			// Not enough coins: this opens the coins menu and asks it to offer more coins.
			coinsMenu.SetActiveRecursively(true);
			menuCoins mCoinsScript = (menuCoins) coinsMenu.GetComponent(typeof(menuCoins));
			if ((bool) mCoinsScript)
			{
				mCoinsScript.moreCoins();
			}
		}
	}

	/// <summary>
	/// Two frame waits come first, then the loop polls once per frame until guiscroll.focus is 0.
	/// After that it rebuilds the markers, text and price from globalScoreUNL with the same cascade
	/// as Start.
	/// </summary>
	public virtual IEnumerator updateState()
	{
		yield return null;
		yield return null;
		while (guiscroll.focus != 0)
		{
			yield return null;
		}
		level1.SetActiveRecursively(false);
		level2.SetActiveRecursively(false);
		level3.SetActiveRecursively(false);
		level4.SetActiveRecursively(false);
		level5.SetActiveRecursively(false);
		mText.text = "Te rend plus agile";
		// This overwrites the line above, so the purchase text is the starting state for a player
		// with no levels.
		mText.text = "PURCHASE THE AGILITY\nMove faster from side to side";
		string tempString = globalScoreUNL.power1Cost.ToString();
		if (tempString.Length == 1)
		{
			tempString = "0000" + tempString;
		}
		if (tempString.Length == 2)
		{
			tempString = "000" + tempString;
		}
		if (tempString.Length == 3)
		{
			tempString = "00" + tempString;
		}
		if (tempString.Length == 4)
		{
			tempString = "0" + tempString;
		}
		mTextMoney.text = tempString;
		if (globalScoreUNL.numAgility > 0)
		{
			level1.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 9s";
			// Price shown is always the next level's, one step ahead of the highest lit marker.
			tempString = globalScoreUNL.power2Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		if (globalScoreUNL.numAgility > 1)
		{
			level2.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 12s";
			tempString = globalScoreUNL.power3Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		if (globalScoreUNL.numAgility > 2)
		{
			level3.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 19s";
			tempString = globalScoreUNL.power4Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		if (globalScoreUNL.numAgility > 3)
		{
			level4.SetActiveRecursively(true);
			mText.text = "UPGRADE THE AGILITY\nMove faster for 24s";
			tempString = globalScoreUNL.power5Cost.ToString();
			if (tempString.Length == 1)
			{
				tempString = "0000" + tempString;
			}
			if (tempString.Length == 2)
			{
				tempString = "000" + tempString;
			}
			if (tempString.Length == 3)
			{
				tempString = "00" + tempString;
			}
			if (tempString.Length == 4)
			{
				tempString = "0" + tempString;
			}
			mTextMoney.text = tempString;
		}
		// When maxed, this redraw clears the description, whereas Start shows "THE AGILITY" in the
		// same state.
		if (globalScoreUNL.numAgility > 4)
		{
			level5.SetActiveRecursively(true);
			mText.text = string.Empty;
			mTextMoney.text = "00000";
		}
	}

	public virtual void Main()
	{
	}
}
