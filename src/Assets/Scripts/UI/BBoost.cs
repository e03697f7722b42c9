/*
 * Drives the shop button for the Boost power-up in the same way as the Health button, but keyed on
 * numTurboPU. Start and updateState draw the cumulative five-level bar, the offer line and a
 * zero-padded five-digit price from the shared score object. They read the same power1Cost to
 * power5Cost prices as the Health button, so both have equal prices per tier. clickMePU sends the
 * player to the menuSure confirmation with boostPU set, or to the coins menu when totalCoins is
 * below the next price.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BBoost : ButtonPU {
	public TextMesh mText;
	public TextMesh mTextMoney;
	/// <summary>
	/// Tier indicators: the first numTurboPU of them are lit, so 4 purchases light level1 to
	/// level4.
	/// </summary>
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	
	/// <summary>
	/// Stays null if no object carries the "ScoreGlobalUNL" tag; the display then shows only the
	/// default purchase text.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	
	/// <summary>
	/// Its focus value gates updateState's redraw and is reset to 0 when a maxed-out button is
	/// clicked.
	/// </summary>
	private guiScrollList guiscroll;
	
	/// <summary>
	/// Refreshes the button each time it is enabled; updateState's initial yields give Start the
	/// chance to fill guiscroll first.
	/// </summary>
	public override void OnEnable(){
		StartCoroutine(updateState());
	}

	protected override void Start () {
		guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		
		isGlobalMode = false;
		GameObject scoreHolderObject = GameObject.FindGameObjectWithTag ("ScoreGlobalUNL");
		
		if (scoreHolderObject) {
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)scoreHolderObject.GetComponent(typeof(scoreGlobalUNL));

			// For the listed Chinese, Japanese, Korean and Thai settings, the offer label takes
			// the storeCam object's CKJFont, its material, the named shader and a white colour;
			// the price label is not changed.
			if(PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language")=="zh-Hans" || Application.systemLanguage == SystemLanguage.ChineseSimplified){
	            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
	            Font ttfFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
	            mText.font = ttfFont;
	            mText.renderer.material = ttfFont.material;
	            mText.renderer.material.shader = shader;
	            mText.renderer.material.SetColor("_Color", Color.white); 
	            
	        }
	        if (Application.systemLanguage == SystemLanguage.Japanese) {
	            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
	            Font ttfFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
	            mText.font = ttfFont;
	            mText.renderer.material = ttfFont.material;
	            mText.renderer.material.shader = shader;
	            mText.renderer.material.SetColor("_Color", Color.white);
	            
	        }
	        
	        if (Application.systemLanguage == SystemLanguage.Korean) {
	            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
	            Font ttfFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
	            mText.font = ttfFont;
	            mText.renderer.material = ttfFont.material;
	            mText.renderer.material.shader = shader;
	            mText.renderer.material.SetColor("_Color", Color.white); 
	            
	        }
	        
	        if (Application.systemLanguage == SystemLanguage.Thai) {
	            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
	            Font ttfFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
	            mText.font = ttfFont;
	            mText.renderer.material = ttfFont.material;
	            mText.renderer.material.shader = shader;
	            mText.renderer.material.SetColor("_Color", Color.white);  
	            
	        }
		}
		
		// All levels are cleared before being re-lit up to the current count.
		level1.SetActiveRecursively( false );
		level2.SetActiveRecursively( false );
		level3.SetActiveRecursively( false );
		level4.SetActiveRecursively( false );
		level5.SetActiveRecursively( false );
		
		mText.text = 				"PURCHASE THE BOOST\n350m speed Up without crashing";
		if (globalScoreUNL == null) return;
		// Zero padding to five characters: a power1Cost of 1200 becomes "01200".
		string cost = globalScoreUNL.power1Cost.ToString();
		if(cost.Length == 1) cost = "0000" + cost;
		if(cost.Length == 2) cost = "000" + cost;
		if(cost.Length == 3) cost = "00" + cost;
		if(cost.Length == 4) cost = "0" + cost;  
		mTextMoney.text = cost;
		
		
		// Each unchained check overrides the previous one. With numTurboPU = 2, level1 and level2
		// are lit, the text is the 700m line and the price is power3Cost.
		if(globalScoreUNL.numTurboPU > 0) {
			level1.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n530m Speed up";
			
			cost = globalScoreUNL.power2Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		if(globalScoreUNL.numTurboPU > 1) {
			level2.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n700m Speed up";
			cost = globalScoreUNL.power3Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		if(globalScoreUNL.numTurboPU > 2) {
			level3.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n1050m Speed up";
			cost = globalScoreUNL.power4Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		if(globalScoreUNL.numTurboPU > 3) {
			level4.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n1500m Speed up";
			cost = globalScoreUNL.power5Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		// Five or more purchases: every level is lit and the price shows "00000".
		if(globalScoreUNL.numTurboPU > 4) {
			level5.SetActiveRecursively(true);
			mText.text = 				"THE BOOST\n"; 
			mTextMoney.text = 			"00000";
		}
	}
	
	
	//Fixed click mechanics, don't need to set it off
	public override void clickMePU() {
		
		//Get money to purchse
		int moneyToPurchase = 0;		
		// Maps purchases made so far to the next tier's price; counts outside 0 to 4 leave it at
		// 0.
		if(globalScoreUNL.numTurboPU == 0) moneyToPurchase = globalScoreUNL.power1Cost;
		if(globalScoreUNL.numTurboPU == 1) moneyToPurchase = globalScoreUNL.power2Cost;
		if(globalScoreUNL.numTurboPU == 2) moneyToPurchase = globalScoreUNL.power3Cost;
		if(globalScoreUNL.numTurboPU == 3) moneyToPurchase = globalScoreUNL.power4Cost;
		if(globalScoreUNL.numTurboPU == 4) moneyToPurchase = globalScoreUNL.power5Cost;

		
		// Return if we click the button but got to the max
		if(globalScoreUNL.numTurboPU >= 5) guiscroll.focus = 0;
		else if (globalScoreUNL.totalCoins >= moneyToPurchase) {
			
			// Activate that purchase menu
			sureMenu.SetActiveRecursively(true);
			// The confirmation menu receives the boostPU flag and the price, then its purchase
			// coroutine runs on this button, followed by a delayed updateState redraw.
			menuSure more = (menuSure)sureMenu.GetComponent(typeof(menuSure));
				
			// Set values
			if(more) {
				more.boostPU = true;
				more.cost = moneyToPurchase;
				StartCoroutine(more.purchase());

				// Update state for buttons
				StartCoroutine(updateState());
			}
			
		} else {
			// With too few coins, it logs, opens the coins menu and calls moreCoins on it if the
			// component exists.
			Debug.Log ("coinsMenu");
			coinsMenu.SetActiveRecursively(true);
			menuCoins moreCoins = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
			if(moreCoins) moreCoins.moreCoins();
		}		
		
	}

	/// <summary>
	/// Waits two frames and then until scroll focus is 0, then repeats Start's drawing logic from
	/// the current numTurboPU.
	/// </summary>
	public override IEnumerator updateState() {
		yield return null;
		yield return null;
		while(guiscroll.focus != 0) yield return null;
	
		level1.SetActiveRecursively( false );
		level2.SetActiveRecursively( false );
		level3.SetActiveRecursively( false );
		level4.SetActiveRecursively( false );
		level5.SetActiveRecursively( false );
		
		mText.text = 				"PURCHASE THE BOOST\n350m speed Up without crashing";
		if (globalScoreUNL == null) yield break;
		string cost = globalScoreUNL.power1Cost.ToString();
		if(cost.Length == 1) cost = "0000" + cost;
		if(cost.Length == 2) cost = "000" + cost;
		if(cost.Length == 3) cost = "00" + cost;
		if(cost.Length == 4) cost = "0" + cost;  
		mTextMoney.text = cost;
		
		if(globalScoreUNL.numTurboPU > 0) {
			level1.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n530m Speed up";
			
			cost = globalScoreUNL.power2Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		if(globalScoreUNL.numTurboPU > 1) {
			level2.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n700m Speed up";
			cost = globalScoreUNL.power3Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		if(globalScoreUNL.numTurboPU > 2) {
			level3.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n1050m Speed up";
			cost = globalScoreUNL.power4Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		if(globalScoreUNL.numTurboPU > 3) {
			level4.SetActiveRecursively(true);
			mText.text = 				"UPGRADE THE BOOST\n1500m Speed up";
			cost = globalScoreUNL.power5Cost.ToString();
			if(cost.Length == 1) cost = "0000" + cost;
			if(cost.Length == 2) cost = "000" + cost;
			if(cost.Length == 3) cost = "00" + cost;
			if(cost.Length == 4) cost = "0" + cost;  
			mTextMoney.text = cost;
		}
		
		// Maxed out: the offer text is emptied and the price reads "00000".
		if(globalScoreUNL.numTurboPU > 4) {
			level5.SetActiveRecursively(true);
			mText.text = 				string.Empty;
			mTextMoney.text = 			"00000";
		}
		
	}

	public override void Main () {}

}
