/*
 * Runs the ghost shop panel, where the player buys and upgrades a five-tier ghost power. The flow
 * matches the boost panel but is keyed on numFantasma. Start finds the tagged score object and
 * starts updateState. doClick plays a click sound, prices the next tier and opens the confirm menu
 * or the coins menu. updateState waits on guiscroll.shouldActive, then redraws the markers, texts
 * and price.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GhostStore : GenericTier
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
	/// Score component found by its tag. It supplies numFantasma, the power costs and totalCoins,
	/// and it is read without a null check.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	
	public Window guiscroll;
	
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
	/// Each call repeats Start and so starts another updateState coroutine.
	/// </summary>
	public override void customInit()
	{
		this.Start();
	}
	
	public override IEnumerator  doClick (){
        // Plays the AudioSource on the object tagged "clickSound" before the purchase logic.
        AudioSource audio = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
        audio.Play();

		// Clearing the flag makes the updateState queued below wait until something sets it
		// non-zero again.
		this.guiscroll.shouldActive = 0;
		int cost = 0;
		// numFantasma selects the next tier's price. For example, 0 charges power1Cost and 4
		// charges power5Cost.
		if(globalScoreUNL.numFantasma == 0)
			cost = globalScoreUNL.power1Cost;
		if(globalScoreUNL.numFantasma == 1)
			cost = globalScoreUNL.power2Cost;
		if(globalScoreUNL.numFantasma == 2)
			cost = globalScoreUNL.power3Cost;
		if(globalScoreUNL.numFantasma == 3)
			cost = globalScoreUNL.power4Cost;
		if(globalScoreUNL.numFantasma == 4)
			cost = globalScoreUNL.power5Cost;
		// At five or more the ghost is fully upgraded, so the flag is restored to 1 and no menu
		// opens.
		if(globalScoreUNL.numFantasma >= 5)
		{
			guiscroll.shouldActive = 1;
		}
		else
		{
			// With enough coins the confirm menu is shown, marked fantasmaPU with this cost, and
			// runs purchase. Otherwise the coins menu opens and moreCoins is called.
			if(globalScoreUNL.totalCoins >= cost)
			{
				sureMenu.SetActiveRecursively(true);
				menuSure sureMen = (menuSure) sureMenu.GetComponent(typeof(menuSure));
				if(sureMen) {
					sureMen.fantasmaPU = true;
					sureMen.cost = cost;
					StartCoroutine(sureMen.purchase());
                    StartCoroutine(updateState());
					
				}
			}
			else
			{
				coinsMenu.SetActiveRecursively(true);
				menuCoins coinsMen = (menuCoins) coinsMenu.GetComponent(typeof(menuCoins));
				if(coinsMen) 
					coinsMen.moreCoins();	
			}
		}
		
		yield break;
	}
	
	public override IEnumerator  updateState (){
		// Waits two frames, then every frame until shouldActive is non-zero.
		yield return null;
		yield return null;
		
		while(guiscroll.shouldActive == 0)
			yield return null;

		// Resets to the tier-0 state, then lets each passed threshold overwrite the texts and
		// price in turn. For example, numFantasma 2 shows level1 and level2 with the "12 seconds"
		// description and power3Cost.
		this.level1.SetActiveRecursively(false);
		this.level2.SetActiveRecursively(false);
		this.level3.SetActiveRecursively(false);
		this.level4.SetActiveRecursively(false);
		this.level5.SetActiveRecursively(false);
		this.mText.text = "Te rend invincible pendant 6s";
        this.mTitle.text = GameGlobal.GetInstance().translate.traducir("BUY GHOST");
		this.mText.text = GameGlobal.GetInstance().translate.traducir("Makes you invisible for\n6 seconds");
		string aux = globalScoreUNL.power1Cost.ToString();
		// Left-pads the price with zeros to five digits, so 40 becomes "00040".
		if(aux.Length == 1) aux = "0000"+aux;
		if(aux.Length == 2) aux = "000"+aux;
		if(aux.Length == 3) aux = "00"+aux;
		if(aux.Length == 4) aux = "0"+aux;
        this.mTextMoney.text = aux;	
						
		if(globalScoreUNL.numFantasma > 0)
		{
			this.level1.SetActiveRecursively(true);
 			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE GHOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Makes you invisible for\n9 seconds");
			aux = globalScoreUNL.power2Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}
		
		if(globalScoreUNL.numFantasma > 1)
		{
			this.level2.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE GHOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Makes you invisible for\n12 seconds");
			aux = globalScoreUNL.power3Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}
		
		if(globalScoreUNL.numFantasma > 2)
		{
			this.level3.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE GHOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Makes you invisible for\n19 seconds");
			aux = globalScoreUNL.power4Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}
		
		if(globalScoreUNL.numFantasma > 3)
		{
			this.level4.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("UPGRADE GHOST");
	        this.mText.text = GameGlobal.GetInstance().translate.traducir("Makes you invisible for\n24 seconds");
			aux = globalScoreUNL.power5Cost.ToString();
			if(aux.Length == 1) aux = "0000"+aux;
			if(aux.Length == 2) aux = "000"+aux;
			if(aux.Length == 3) aux = "00"+aux;
			if(aux.Length == 4) aux = "0"+aux;
	        this.mTextMoney.text = aux;			
		}

		// The maxed state shows level5, an empty description and "00000" as the price.
		if(globalScoreUNL.numFantasma > 4)
		{
			this.level5.SetActiveRecursively(true);
			this.mTitle.text = GameGlobal.GetInstance().translate.traducir("GHOST");
	        this.mText.text = string.Empty;
	        this.mTextMoney.text = "00000";			
		}
        // The language comes from the system language name, with a saved "language" pref of
        // "zh-Hans" forcing "Chinese".
        string localLanguage = Application.systemLanguage.ToString();

        if (PlayerPrefs.GetString("language") == "zh-Hans")
            localLanguage = "Chinese";

        // For Chinese, Japanese or Korean, forceUpdate is started on the TextMeshChanger under the
        // first child of the first child of the title and description meshes.
        if (localLanguage == "Chinese" || localLanguage == "Japanese" || localLanguage == "Korean")
        {
            StartCoroutine(((TextMeshChanger)this.mTitle.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
            StartCoroutine(((TextMeshChanger)this.mText.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
        }
	}
}
