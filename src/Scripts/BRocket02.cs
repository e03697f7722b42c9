/*
 * Drives a store button for one power-up item. At start it localizes the label and shows the price
 * and how many the player owns, all read from a shared scoreGlobalUNL component found by tag. On
 * click it opens either a purchase confirmation or a get-more-coins menu, and it tells the
 * confirmation menu what to buy through flags on its menuSure component. After a purchase,
 * updateState waits until the scroll list's focus is back at 0 before it refreshes the owned
 * count, so the display picks up the new total.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class BRocket02 : ButtonPU
{
	
	public TextMesh mText;
	public TextMesh mTextMoney;
	public TextMesh haveText;
	
	/// <summary>
	/// Shared score store found by tag in Start; it stays null when no object carries that tag.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	private bool			isGlobalMode;
	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	
	
	private guiScrollList guiscroll;
	
	protected override void Start ()
	{
	guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
	
	
	
	isGlobalMode = false;
	GameObject	globalUnlApp	= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalUnlApp)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalUnlApp.GetComponent(typeof(scoreGlobalUNL));

			//Change text store
		if(PlayerPrefs.GetString("language") == "zh-Hant"||PlayerPrefs.GetString("language") == "zh-Hans"||Application.systemLanguage==SystemLanguage.Chinese)
			{
				// Chinese, Japanese, Korean and Russian switch the label to the store camera's
				// CKJFont, with that font's material, a shader found by name, and a white tint;
				// these blocks only run when the score store exists.
				Shader sha=Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font	font	= ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				
				
				
				mText.font					   = font;
				mText.renderer.material		   = font.material;
				mText.renderer.material.shader = sha;
				mText.renderer.material.SetColor("_Color",Color.white);
				
				
				
			}
			
			if(Application.systemLanguage==SystemLanguage.Japanese)
			{
				Shader sha=Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font	font	= ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				
				
				
				mText.font					   = font;
				mText.renderer.material		   = font.material;
				mText.renderer.material.shader = sha;
				mText.renderer.material.SetColor("_Color",Color.white);
				
				
				
			}
			
			if(Application.systemLanguage==SystemLanguage.Korean)
			{
				Shader sha=Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font	font	= ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				
				
				
				mText.font					   = font;
				mText.renderer.material		   = font.material;
				mText.renderer.material.shader = sha;
				mText.renderer.material.SetColor("_Color",Color.white);
				
				
				
			}
			
			if(Application.systemLanguage==SystemLanguage.Russian)
			{
				Shader sha=Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font	font	= ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				
				
				
				mText.font					   = font;
				// Only the Russian label is also shrunk, to a character size of 0.8.
				mText.characterSize			   = 0.8f;
				mText.renderer.material		   = font.material;
				mText.renderer.material.shader = sha;
				mText.renderer.material.SetColor("_Color",Color.white);
				
				
				
			}

			
		}
	
	
	
	// Default label. Each later matching check overwrites it, so the last match wins, and a saved
	// language of zh-Hant or zh-Hans picks the Chinese label whatever the system language is.
	mText.text="MEGA ROCKET\nGet ahead 1500m";
	
	
	//Change text store
				if(Application.systemLanguage==SystemLanguage.English)
					mText.text="MEGA ROCKET\nGet ahead 1500m";


				if(Application.systemLanguage==SystemLanguage.French)
					mText.text="MÉGA FUSÉE\nAvance de 1500 mètres";

				if(Application.systemLanguage==SystemLanguage.Spanish)
					mText.text="MEGA ROCKET\nImpulso de 1500m";

				if(Application.systemLanguage==SystemLanguage.German)
					mText.text="MEGA-RAKETE\nSchieße 1500 Meter nach vorn.";

				if(Application.systemLanguage==SystemLanguage.Italian)
					mText.text="MEGA RAZZO\nFai un balzo in avanti di 1.500m";

				if(Application.systemLanguage==SystemLanguage.Korean)
					mText.text="메가 로켓\n1,500미터를 전진합니다";

				if(Application.systemLanguage==SystemLanguage.Chinese)
					mText.text="巨型火箭" + "\n"  +"前进 1500 米";

				if(PlayerPrefs.GetString("language") == "zh-Hant")
					mText.text="巨型火箭" + "\n"  +"前进 1500 米";

				if(PlayerPrefs.GetString("language") == "zh-Hans")
					mText.text="巨型火箭" + "\n"  +"前进 1500 米";

				if(Application.systemLanguage==SystemLanguage.Russian)
					mText.text="МЕГА-РАКЕТА\nПеремещение вперед на 1500 м";

				if(Application.systemLanguage==SystemLanguage.Portuguese)
					mText.text="MEGA FOGUETE\nAvança 1500 metros";


				if(Application.systemLanguage==SystemLanguage.Japanese)
					mText.text="メガロケット\n1500メートル進みます";
	
	
	// The price is zero-padded to five digits: a cost of 250 becomes "00250", and costs of five or
	// more digits are shown unchanged.
	string	texto	= globalScoreUNL.single03Cost.ToString();
	
			
				if(texto.Length==1) texto="0000"+texto;
				if(texto.Length==2) texto="000"+texto;
				if(texto.Length==3) texto="00"+texto;
				if(texto.Length==4) texto="0"+texto;
				
				mTextMoney.text = texto;
				
				int cont = globalScoreUNL.numBoost02PU;
			
			
				string mText2 =	cont.ToString();
				
				// The owned count is padded to two digits, so 3 shows as "03" and 12 stays "12".
				if(mText2.Length==1) mText2="0"+mText2;
				
				haveText.text =mText2;
			
}
	
	public virtual void OnEnable ()
	{
	// Refreshes the owned count each time the button is enabled, using the same wait as after a
	// purchase.
	StartCoroutine(this.updateState());
	}
	
	public override void clickMePU ()
	{
	
	int denierosPagar;
			denierosPagar =0;
		
			denierosPagar=globalScoreUNL.single03Cost;
			// Only the coin check happens here; the deduction is left to the confirmation menu's
			// purchase coroutine, which is given the cost.
			if(globalScoreUNL.totalCoins >= denierosPagar)
			{
				sureMenu.SetActiveRecursively(true);
				menuSure ms = (menuSure)sureMenu.GetComponent(typeof(menuSure));
			
				if(ms)
				{
					// This flag tells the shared confirmation menu which item is being bought.
					ms.numBoost02PU	=	true;
					ms.cost			= denierosPagar;
					StartCoroutine(ms.purchase());
					StartCoroutine(updateState());
				}
			}
			else
			{
				coinsMenu.SetActiveRecursively(true);
			
				menuCoins mc = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
				if(mc) mc.moreCoins();
			}
	
	
	}
	
	public virtual IEnumerator  updateState ()
	{
	
// The two-frame wait lets Start assign guiscroll and the score store before they are read. The
// loop then holds until the scroll list's focus returns to 0.
yield return null;
yield return null;


		while(guiscroll.focus != 0)	yield return null;
		
		int cont = globalScoreUNL.numBoost02PU;
		
			
				string mText =	cont.ToString();
				
				if(mText.Length==1) mText="0"+mText;
				
				haveText.text =mText;
	
	
	}
	
	
	public override void Main ()
	{
	}
}
