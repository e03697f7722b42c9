/*
 * Runs the store entry for a single rocket item. It shows a localized description, the price from
 * single02Cost and how many the player holds from numBoost01PU. Start sets all three. OnEnable
 * starts updateState, which waits for the scroll focus and then refreshes only the held count.
 * Each click with enough totalCoins opens the confirm menu for one more item, with no level cap
 * checked here; otherwise it opens the coins menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[Serializable]
public class BRocket01 : ButtonPU {

	public UnityEngine.TextMesh mText ;
	public UnityEngine.TextMesh mTextMoney ;
	public UnityEngine.TextMesh haveText ;
	
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public GameObject sureMenu ;
	public GameObject coinsMenu ;
	private guiScrollList guiscroll ;
	
	
	public override void OnEnable ()
	{
		StartCoroutine(updateState());
	}
	
	protected override void Start ()
	{
		guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		
		isGlobalMode = false;
		
		var scoresGlobalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(scoresGlobalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)scoresGlobalUNL.GetComponent(typeof(scoreGlobalUNL));
			
			// Only when the score object is found does mText get the storeCam object's CKJFont for
			// Chinese, Japanese, Korean or Russian. Reading renderer.material after the assignment
			// gives this text its own material copy for the shader and colour.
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
				// Only the Russian branch also shrinks the characters to 0.8.
				mText.characterSize = 0.8f ;
				
				mText.transform.renderer.material = guiFontCKJ4.material;
				mText.transform.renderer.material.shader = shaderCKJ4;
				mText.transform.renderer.material.SetColor("_Color",Color.white);
			}
		}
		
		// English is written first as the fallback. The later ifs are independent and the last
		// match wins: with a zh-Hans preference on a French system, the French text is set first
		// and then replaced by the Chinese one.
		mText.text = "ROCKET\nGet ahead 750m" ;
		if( Application.systemLanguage == SystemLanguage.English ) mText.text = "ROCKET\nGet ahead 750m" ;
		if( Application.systemLanguage == SystemLanguage.French ) mText.text = "FUSÉE\nAvance de 750 mètres" ;
		if( Application.systemLanguage == SystemLanguage.Spanish ) mText.text = "ROCKET\nImpulso de 750m" ;
		if( Application.systemLanguage == SystemLanguage.German ) mText.text = "RAKETE\nSchieße 750 Meter nach vorn." ;
		if( Application.systemLanguage == SystemLanguage.Italian ) mText.text = "RAZZO\nFai un balzo in avanti di 750m" ;
		if( Application.systemLanguage == SystemLanguage.Korean ) mText.text = "로켓\n750미터를 전진합니다" ;
		if( Application.systemLanguage == SystemLanguage.Chinese ) mText.text = "火箭" + "\n" + "前进 750 米" ;
		if( PlayerPrefs.GetString("language") == "zh-Hant" ) mText.text = "火箭" + "\n" + "前进 750 米" ;
		if( PlayerPrefs.GetString("language") == "zh-Hans" ) mText.text = "火箭" + "\n" + "前进 750 米" ;
		if( Application.systemLanguage == SystemLanguage.Russian ) mText.text = "РАКЕТА\nПеремещение вперед на 750 м" ;
		if( Application.systemLanguage == SystemLanguage.Portuguese ) mText.text = "FOGUETE\nAvança 750 metros" ;
		if( Application.systemLanguage == SystemLanguage.Japanese ) mText.text = "ロケット\n750メートル進みます" ;
		
		// The price is left-padded to five characters, so 75 shows as "00075".
		var setStr04 = globalScoreUNL.single02Cost.ToString();
		if(setStr04.Length == 1) setStr04 = "0000" + setStr04;
		if(setStr04.Length == 2) setStr04 = "000" + setStr04;
		if(setStr04.Length == 3) setStr04 = "00" + setStr04;
		if(setStr04.Length == 4) setStr04 = "0" + setStr04;
		mTextMoney.text = setStr04 ;
		
		// The held count is padded to two digits: 7 shows as "07", while 12 and 150 are unchanged.
		int count = globalScoreUNL.numBoost01PU;
		var countStr = count.ToString();
		if(countStr.Length == 1) countStr = "0" + countStr ;
		haveText.text = countStr;
	
	}
	
	
	
	/// <summary>
	/// The price is fixed, so there is no level lookup. With enough coins, menuSure gets the
	/// numBoost01PU flag and the cost, and both its purchase and this entry's refresh run as
	/// coroutines on this button.
	/// </summary>
	public override void clickMePU ()
	{
		var cost = 0;
		cost = globalScoreUNL.single02Cost;

		if( globalScoreUNL.totalCoins >= cost )
		{
			sureMenu.SetActiveRecursively(true);
			
			var lanzarFuncion = (menuSure)sureMenu.GetComponent(typeof(menuSure));
			if(lanzarFuncion)
			{
				lanzarFuncion.numBoost01PU = true;
				lanzarFuncion.cost = cost;
				
				StartCoroutine(lanzarFuncion.purchase());
				StartCoroutine(updateState());
			}
		}
		else
		{
			coinsMenu.SetActiveRecursively(true);
			var lanzarFuncion2 = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
			if(lanzarFuncion2) lanzarFuncion2.moreCoins();
		}
		
		
		
	}
	
	/// <summary>
	/// When started from OnEnable, the two frame yields let Start assign the score object before it
	/// is read. After focus returns to 0, only haveText is rewritten; the description and price
	/// keep Start's values.
	/// </summary>
	public override IEnumerator updateState ()
	{
		yield return null; yield return null;
		
		while (guiscroll.focus != 0)
			yield return null;
		
		int count = globalScoreUNL.numBoost01PU;
		var countStr = count.ToString();
		if(countStr.Length == 1) countStr = "0" + countStr ;
		haveText.text = countStr;
	}
	
	public override void Main ()
	{
	}
	
} 
