/*
 * Runs the boost shop panel, where the player buys and upgrades a five-tier boost with coins.
 * Start finds the shared score object by its tag and starts updateState. doClick works out the
 * price of the next tier, then opens either a confirm menu that runs the purchase or a coins menu.
 * It also clears guiscroll.shouldActive, and updateState waits for that flag to become non-zero
 * again before it redraws the level markers, title, description and price for the current
 * numTurboPU.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BoostStore : GenericTier
{
	public TextMesh mText;
	public TextMesh mTitle;
	public TextMesh mTextMoney;
	
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;	
	public GameObject level4;
	public GameObject level5;
					
	/// <summary>
	/// Score component found by the "ScoreGlobalUNL" tag. It supplies numTurboPU, the five power
	/// costs and totalCoins, and every other method reads it without a null check.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	
	public Window guiscroll;
	
	/// <summary>
	/// The component is cached and the first redraw starts only when the tagged object exists, so
	/// the scene must contain it before this panel is used.
	/// </summary>
	public override void Start()
	{
		this.isGlobalMode = false;
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(go != null)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) go.GetComponent(typeof(scoreGlobalUNL));
			StartCoroutine(updateState());
		}
	}
	
	/// <summary>
	/// Calls Start again, so each call repeats the tag lookup and starts one more updateState
	/// coroutine.
	/// </summary>
	public override void customInit()
	{
		this.Start();
	}
	
	public override IEnumerator  doClick (){
		// Zero holds back the updateState started below, which loops until some other code sets
		// this flag back to a non-zero value.
		this.guiscroll.shouldActive = 0;
		int cost = 0;
		// The price depends on the current tier: numTurboPU 0 charges power1Cost and 4 charges
		// power5Cost. For example, numTurboPU 2 charges power3Cost.
		if(globalScoreUNL.numTurboPU == 0)
			cost = globalScoreUNL.power1Cost;
		if(globalScoreUNL.numTurboPU == 1)
			cost = globalScoreUNL.power2Cost;
		if(globalScoreUNL.numTurboPU == 2)
			cost = globalScoreUNL.power3Cost;
		if(globalScoreUNL.numTurboPU == 3)
			cost = globalScoreUNL.power4Cost;
		if(globalScoreUNL.numTurboPU == 4)
			cost = globalScoreUNL.power5Cost;
		// At five or more the boost is fully upgraded, so the flag goes straight back to 1 and
		// nothing is bought.
		if(globalScoreUNL.numTurboPU >= 5)
		{
			guiscroll.shouldActive = 1;
		}
		else
		{
			// The player can afford it, so the confirm menu is shown and marked as a boost
			// purchase with this cost, its purchase coroutine runs, and a redraw is queued behind
			// the shouldActive flag.
			if(globalScoreUNL.totalCoins >= cost)
			{
				sureMenu.SetActiveRecursively(true);
				menuSure sureMen = (menuSure) sureMenu.GetComponent(typeof(menuSure));
				if(sureMen) {
					sureMen.boostPU = true;
					sureMen.cost = cost;
					StartCoroutine(sureMen.purchase());
					StartCoroutine(updateState());
					
				}
			}
			else
			{
				// The player cannot afford it, so the coins menu is opened and asked for more
				// coins instead.
				Debug.Log("coinsMenu");
				coinsMenu.SetActiveRecursively(true);
				menuCoins coinsMen = (menuCoins) coinsMenu.GetComponent(typeof(menuCoins));
				if(coinsMen) 
					coinsMen.moreCoins();	
			}
		}
		
		yield break;
	}
	
	public override IEnumerator  updateState (){
		// Waits two frames, then polls every frame until shouldActive is non-zero.
		yield return null;
		yield return null;
		
		while(guiscroll.shouldActive == 0)
			yield return null;

		// All five markers are hidden and the tier-0 texts and price are written first. Each later
		// block whose threshold is passed overwrites them, so the highest one wins. For example,
		// numTurboPU 3 turns on level1 to level3 and shows "Speeds up for 1050 meters" with
		// power4Cost.
		this.level1.SetActiveRecursively(false);
		this.level2.SetActiveRecursively(false);
		this.level3.SetActiveRecursively(false);
		this.level4.SetActiveRecursively(false);
		this.level5.SetActiveRecursively(false);
        this.mTitle.text = GameGlobal.GetInstance().translate.traducir("BUY BOOST");
		this.mText.text = GameGlobal.GetInstance().translate.traducir("Speeds up for 350 meters\nwithout crashing");
		string aux = globalScoreUNL.power1Cost.ToString();
		// Left-pads the price with zeros to five digits, so 250 becomes "00250". Values of five or
		// more digits stay as they are.
		if(aux.Length == 1) aux = "0000"+aux;
		if(aux.Length == 2) aux = "000"+aux;
		if(aux.Length == 3) aux = "00"+aux;
		if(aux.Length == 4) aux = "0"+aux;
        this.mTextMoney.text = aux;	
						
		if(globalScoreUNL.numTurboPU > 0)
		{
			this.level1.SetActiveRecursively(true);
 			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE BOOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Speeds up for 530 meters");
			aux = globalScoreUNL.power2Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}
		
		if(globalScoreUNL.numTurboPU > 1)
		{
			this.level2.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE BOOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Speeds up for 700 meters");
			aux = globalScoreUNL.power3Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}
		
		if(globalScoreUNL.numTurboPU > 2)
		{
			this.level3.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE BOOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Speeds up for 1050 meters");
			aux = globalScoreUNL.power4Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}
		
		if(globalScoreUNL.numTurboPU > 3)
		{
			this.level4.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE BOOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Speeds up for 1500 meters");
			aux = globalScoreUNL.power5Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}

		// At the top tier the fifth marker is shown, the description is empty and the price reads
		// "00000".
		if(globalScoreUNL.numTurboPU > 4)
		{
			this.level5.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("BOOST");
	        this.mText.text = string.Empty;
	        this.mTextMoney.text = "00000";			
		}
        // Uses the system language name, but a saved "language" pref of "zh-Hans" forces
        // "Chinese".
        string localLanguage = Application.systemLanguage.ToString();

        if (PlayerPrefs.GetString("language") == "zh-Hans")
            localLanguage = "Chinese";

        // For Chinese, Japanese or Korean, forceUpdate runs on the TextMeshChanger found at the
        // first child of the first child of the title and description meshes. It runs after their
        // text is set.
        if (localLanguage == "Chinese" || localLanguage == "Japanese" || localLanguage == "Korean")
        {
            StartCoroutine(((TextMeshChanger)this.mTitle.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
            StartCoroutine(((TextMeshChanger)this.mText.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
        }

	}
}
