/*
 * Drives the magnet power-up button in the store: it shows how many magnet levels are owned and
 * the price of the next one, and starts a purchase or a coins prompt when clicked. Start finds the
 * scroll list and the score component by tag, may swap the description font for some languages,
 * and then draws the button state. updateState redraws the same state when the button is enabled
 * and after a purchase is started. All of these read numImanPU and the power cost fields from the
 * shared scoreGlobalUNL component, and updateState waits until the scroll list's focus is 0 before
 * it redraws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[Serializable]
public class BMagnet : ButtonPU {

	/// <summary>
	/// Holds the description, while mTextMoney holds the five-digit price.
	/// </summary>
	public UnityEngine.TextMesh mText ;
	public UnityEngine.TextMesh mTextMoney ;
	/// <summary>
	/// Level markers: level n is active when numImanPU is greater than n minus 1, so markers light
	/// up cumulatively.
	/// </summary>
	public GameObject level1 ;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	
	/// <summary>
	/// Assigned in Start only when an object tagged ScoreGlobalUNL exists; every other method reads
	/// it without a check.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public GameObject sureMenu ;
	public GameObject coinsMenu ;
	/// <summary>
	/// Its focus is set to 0 in clickMePU and polled in updateState.
	/// </summary>
	private guiScrollList guiscroll ;
	
	
	public override void OnEnable ()
	{
		// Unity calls OnEnable before Start, so the first run of updateState relies on its two
		// leading yields to let Start assign guiscroll and globalScoreUNL first.
		StartCoroutine(updateState());
	}
	
	protected override void Start ()
	{
		// Requires a scene object tagged scrollT that carries a guiScrollList.
		guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		
		isGlobalMode = false;
		
		var scoresGlobalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(scoresGlobalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)scoresGlobalUNL.GetComponent(typeof(scoreGlobalUNL));
		
			// The Chinese, Japanese, Korean and Russian blocks all apply the same CKJFont
			// material, shader and white colour, so if more than one matches, the result is the
			// same.
			if(PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
			{
				var shaderCKJ = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");			
				var guiFontCKJ = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
							
				mText.font = guiFontCKJ;
				
				mText.transform.renderer.material = guiFontCKJ.material;
				mText.transform.renderer.material.shader = shaderCKJ;
				mText.transform.renderer.material.SetColor("_Color",Color.white);
			}
			
			// JAPANESE
			if( Application.systemLanguage == SystemLanguage.Japanese )
			{
				var shaderCKJ2 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");			
				var guiFontCKJ2 = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				
				mText.font = guiFontCKJ2;
				
				mText.transform.renderer.material = guiFontCKJ2.material;
				mText.transform.renderer.material.shader = shaderCKJ2;
				mText.transform.renderer.material.SetColor("_Color",Color.white);
			}
			
			
			// KOREAN
			if( Application.systemLanguage == SystemLanguage.Korean )
			{
				var shaderCKJ3 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");			
				var guiFontCKJ3 = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				
				
				mText.font = guiFontCKJ3;
				
				mText.transform.renderer.material = guiFontCKJ3.material;
				mText.transform.renderer.material.shader = shaderCKJ3;
				mText.transform.renderer.material.SetColor("_Color",Color.white);
			}
			
			// RUSS
			if( Application.systemLanguage == SystemLanguage.Russian )
			{
				var shaderCKJ4 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");			
				var guiFontCKJ4 = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				
				
				mText.font = guiFontCKJ4;
				
				mText.transform.renderer.material = guiFontCKJ4.material;
				mText.transform.renderer.material.shader = shaderCKJ4;
				mText.transform.renderer.material.SetColor("_Color",Color.white);
			}
		}
		
		// Starts from the unowned state, with no markers and the first purchase price, before the
		// cumulative checks below raise it.
		level1.SetActiveRecursively(false);
		level2.SetActiveRecursively(false);
		level3.SetActiveRecursively(false);
		level4.SetActiveRecursively(false);
		level5.SetActiveRecursively(false);
		var setStr02 = globalScoreUNL.power1Cost.ToString();
		// Left-pads the cost to five digits: for example, 250 gives "250" of length 3, which
		// becomes "00250". Later checks see length 5 and do nothing, and strings of five or more
		// characters stay as they are.
		if(setStr02.Length == 1) setStr02 = "0000" + setStr02;
		if(setStr02.Length == 2) setStr02 = "000" + setStr02;
		if(setStr02.Length == 3) setStr02 = "00" + setStr02;
		if(setStr02.Length == 4) setStr02 = "0" + setStr02;
		mTextMoney.text = setStr02 ;

		// Each threshold that passes overwrites the text and price, so the highest one wins. For
		// example, numImanPU = 2 turns on level1 and level2, shows the 15s text and shows
		// power3Cost.
		if ( globalScoreUNL.numImanPU > 0 )
		{
			level1.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nAttracts shoes&coins near you" ;
			var setStr03 = globalScoreUNL.power2Cost.ToString();
			if(setStr03.Length == 1) setStr03 = "0000" + setStr03;
			if(setStr03.Length == 2) setStr03 = "000" + setStr03;
			if(setStr03.Length == 3) setStr03 = "00" + setStr03;
			if(setStr03.Length == 4) setStr03 = "0" + setStr03;
			mTextMoney.text = setStr03 ;
			
		}
		if ( globalScoreUNL.numImanPU > 1 )
		{
			level2.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nIncrease the active time to 15s" ;
			var setStr04 = globalScoreUNL.power3Cost.ToString();
			if(setStr04.Length == 1) setStr04 = "0000" + setStr04;
			if(setStr04.Length == 2) setStr04 = "000" + setStr04;
			if(setStr04.Length == 3) setStr04 = "00" + setStr04;
			if(setStr04.Length == 4) setStr04 = "0" + setStr04;
			mTextMoney.text = setStr04 ;
		}
		if ( globalScoreUNL.numImanPU > 2 )
		{
			level3.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nIncrease the active time to 20s" ;
			var setStr05 = globalScoreUNL.power4Cost.ToString();
			if(setStr05.Length == 1) setStr05 = "0000" + setStr05;
			if(setStr05.Length == 2) setStr05 = "000" + setStr05;
			if(setStr05.Length == 3) setStr05 = "00" + setStr05;
			if(setStr05.Length == 4) setStr05 = "0" + setStr05;
			mTextMoney.text = setStr05 ;
		}
		if ( globalScoreUNL.numImanPU > 3 )
		{
			level4.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nIncrease the active time to 30s" ;
			var setStr06 = globalScoreUNL.power5Cost.ToString();
			if(setStr06.Length == 1) setStr06 = "0000" + setStr06;
			if(setStr06.Length == 2) setStr06 = "000" + setStr06;
			if(setStr06.Length == 3) setStr06 = "00" + setStr06;
			if(setStr06.Length == 4) setStr06 = "0" + setStr06;
			mTextMoney.text = setStr06 ;
		}
		// Fully upgraded, so there is no next price and "00000" is shown.
		if ( globalScoreUNL.numImanPU > 4 )
		{
			level5.SetActiveRecursively(true);
			mText.text = "THE MAGNET\n" ;
			mTextMoney.text = "00000" ;
		}
		
		
	}
	
	public override void clickMePU ()
	{
		// Owning n levels makes the next one cost power(n+1)Cost. At 5 or more, cost stays 0, but
		// that case never reaches the coin check.
		var cost = 0;
		if ( globalScoreUNL.numImanPU == 0 ) cost = globalScoreUNL.power1Cost;
		if ( globalScoreUNL.numImanPU == 1 ) cost = globalScoreUNL.power2Cost;
		if ( globalScoreUNL.numImanPU == 2 ) cost = globalScoreUNL.power3Cost;
		if ( globalScoreUNL.numImanPU == 3 ) cost = globalScoreUNL.power4Cost;
		if ( globalScoreUNL.numImanPU == 4 ) cost = globalScoreUNL.power5Cost;
		
		if ( globalScoreUNL.numImanPU >= 5  )
		{
			// Once all five levels are owned, nothing is bought; a click only resets the scroll
			// focus.
			guiscroll.focus = 0 ;
		}
		else if( globalScoreUNL.totalCoins >= cost )
		{
			// Enough coins: the confirm menu is flagged as a magnet purchase with this cost, and
			// its purchase coroutine is started. updateState starts alongside it and only redraws
			// once the scroll focus is back at 0, not on the click frame.
			sureMenu.SetActiveRecursively(true);
			
			var lanzarFuncion = (menuSure)sureMenu.GetComponent(typeof(menuSure));
			if(lanzarFuncion)
			{
				lanzarFuncion.imanPU = true;
				lanzarFuncion.cost = cost;
				
				StartCoroutine(lanzarFuncion.purchase());
				StartCoroutine(updateState());
			}
		}
		else
		{
			
			
			// Too few coins: the coins menu is shown, and moreCoins is called when that menu has a
			// menuCoins component.
			coinsMenu.SetActiveRecursively(true);
			var lanzarFuncion2 = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
			if(lanzarFuncion2) lanzarFuncion2.moreCoins();
		}
		
		
		
	}
	
	public override IEnumerator updateState ()
	{
		// The two-frame wait lets Start run first on the initial enable, and lets state changes
		// from the click settle before reading.
		yield return null; yield return null;
		
		// Blocks the redraw for as long as the scroll list is focused on anything other than 0.
		while (guiscroll.focus != 0)
			yield return null;

		
		// Same drawing as Start, except that the unowned state sets the "PURCHASE" text and the
		// fully upgraded state clears the description instead of showing "THE MAGNET".
		level1.SetActiveRecursively(false);
		level2.SetActiveRecursively(false);
		level3.SetActiveRecursively(false);
		level4.SetActiveRecursively(false);
		level5.SetActiveRecursively(false);
		mText.text = "PURCHASE THE MAGNET\nAttracts coins near you" ;
		var mText2 = globalScoreUNL.power1Cost.ToString();
		if(mText2.Length == 1) mText2 = "0000" + mText2;
		if(mText2.Length == 2) mText2 = "000" + mText2;
		if(mText2.Length == 3) mText2 = "00" + mText2;
		if(mText2.Length == 4) mText2 = "0" + mText2;
		mTextMoney.text = mText2 ;

		if ( globalScoreUNL.numImanPU > 0 )
		{
			level1.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nAttracts shoes&coins near you" ;
			var mText3 = globalScoreUNL.power2Cost.ToString();
			if(mText3.Length == 1) mText3 = "0000" + mText3;
			if(mText3.Length == 2) mText3 = "000" + mText3;
			if(mText3.Length == 3) mText3 = "00" + mText3;
			if(mText3.Length == 4) mText3 = "0" + mText3;
			mTextMoney.text = mText3 ;
		}
		if ( globalScoreUNL.numImanPU > 1 )
		{
			level2.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nIncrease the active time to 15s" ;
			var mText4 = globalScoreUNL.power3Cost.ToString();
			if(mText4.Length == 1) mText4 = "0000" + mText4;
			if(mText4.Length == 2) mText4 = "000" + mText4;
			if(mText4.Length == 3) mText4 = "00" + mText4;
			if(mText4.Length == 4) mText4 = "0" + mText4;
			mTextMoney.text = mText4 ;
		}
		if ( globalScoreUNL.numImanPU > 2 )
		{
			level3.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nIncrease the active time to 20s" ;
			var mText5 = globalScoreUNL.power4Cost.ToString();
			if(mText5.Length == 1) mText5 = "0000" + mText5;
			if(mText5.Length == 2) mText5 = "000" + mText5;
			if(mText5.Length == 3) mText5 = "00" + mText5;
			if(mText5.Length == 4) mText5 = "0" + mText5;
			mTextMoney.text = mText5 ;
		}
		if ( globalScoreUNL.numImanPU > 3 )
		{
			level4.SetActiveRecursively(true);
			mText.text = "UPGRADE THE MAGNET\nIncrease the active time to 30s" ;
			var mText6 = globalScoreUNL.power5Cost.ToString();
			if(mText6.Length == 1) mText6 = "0000" + mText6;
			if(mText6.Length == 2) mText6 = "000" + mText6;
			if(mText6.Length == 3) mText6 = "00" + mText6;
			if(mText6.Length == 4) mText6 = "0" + mText6;
			mTextMoney.text = mText6 ;
		}
		if ( globalScoreUNL.numImanPU > 4 )
		{
			level5.SetActiveRecursively(true);
			mText.text = string.Empty ;
			mTextMoney.text = "00000" ;
		}
		
	}
	
	public override void Main ()
	{
	}
	
} 
