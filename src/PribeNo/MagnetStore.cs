/*
 * Runs the shop tile for a five-level magnet upgrade, keyed on numImanPU in the scoreGlobalUNL
 * component found through the ScoreGlobalUNL tag. updateState rebuilds the tile from that count:
 * markers, translated title and description, and the next price as five digits. doClick works out
 * the same price and checks totalCoins. If the player can afford it, the click opens menuSure with
 * imanPU and cost set and starts its purchase; if not, it opens menuCoins. The two methods share
 * guiscroll.shouldActive: doClick sets it to 0, and updateState does nothing until it is nonzero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MagnetStore : GenericTier {

	public TextMesh mText;
	public TextMesh mTitle;
	public TextMesh mTextMoney;

	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;

	/// <summary>
	/// Only Start assigns this, and only when the tagged object is present; the other methods use
	/// it directly.
	/// </summary>
	scoreGlobalUNL globalScoreUNL ;
	bool isGlobalMode;

	public  GameObject sureMenu;
	public  GameObject coinsMenu;

	public  Window guiscroll;


    /// <summary>
    /// Without a ScoreGlobalUNL-tagged object nothing is looked up and no redraw is scheduled.
    /// </summary>
    public override void Start () {
		
		isGlobalMode = false;
		
		if(GameObject.FindGameObjectWithTag("ScoreGlobalUNL")){
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)GameObject.FindGameObjectWithTag("ScoreGlobalUNL").GetComponent(typeof(scoreGlobalUNL));
			StartCoroutine(updateState());
		}
        

	}
    public override void customInit()
    {
        // Re-running Start looks the score object up again and queues another updateState.
        Start();
    }

    /// <summary>
    /// Runs to completion when called and hands back an empty enumerator rather than yielding.
    /// </summary>
    public  override IEnumerator doClick () {
		
		((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
		Debug.Log("Click on magnet");

		// From here any updateState stays in its wait loop until something sets shouldActive
		// nonzero.
		guiscroll.shouldActive = 0;

        // Level 0 maps to power1Cost, 1 to power2Cost and so on up to 4 to power5Cost; at 5 or
        // more, cost remains 0.
        int cost = 0;
		if(globalScoreUNL.numImanPU == 0)
			cost = globalScoreUNL.power1Cost;

		if(globalScoreUNL.numImanPU == 1)
			cost = globalScoreUNL.power2Cost;

		if(globalScoreUNL.numImanPU == 2)
			cost = globalScoreUNL.power3Cost;

		if(globalScoreUNL.numImanPU == 3)
			cost = globalScoreUNL.power4Cost;

		if(globalScoreUNL.numImanPU == 4)
			cost = globalScoreUNL.power5Cost;


		// Fully upgraded: the gate is restored immediately and no menu opens.
		if(globalScoreUNL.numImanPU >= 5 )
			guiscroll.shouldActive = 1;
		else
		if(globalScoreUNL.totalCoins >= cost ){

					this.sureMenu.SetActiveRecursively(true);

					// The imanPU flag on menuSure marks this as a magnet purchase at the chosen
					// cost.
					menuSure menu = (menuSure)this.sureMenu.GetComponent(typeof(menuSure)); 
					if(menu) {
						menu.imanPU = true;
						menu.cost = cost;
						
						StartCoroutine(menu.purchase());
						// Queued together with the purchase, but it draws only after the gate
						// becomes nonzero.
						StartCoroutine(updateState());
					}
			}
			else {

					// Short on coins, e.g. totalCoins 40 with a cost of 100, so the coins menu
					// opens instead.
					this.coinsMenu.SetActiveRecursively(true);

					menuCoins alert = (menuCoins)this.coinsMenu.GetComponent(typeof(menuCoins)); 
					
					if(alert) {
						alert.moreCoins();
					}
			}
		
		return new object[0].GetEnumerator();
	}

    public override IEnumerator updateState () {

		// The gate is first checked only after two frames have passed.
		yield return null;
        yield return null;
		while(guiscroll.shouldActive == 0 ){
			yield return null;
		}
       	
		// Markers are cleared and then rebuilt cumulatively; the last block whose threshold
		// numImanPU exceeds leaves its title, description and price.
		level1.SetActiveRecursively(false);
		level2.SetActiveRecursively(false);
		level3.SetActiveRecursively(false);
		level4.SetActiveRecursively(false);
		level5.SetActiveRecursively(false);

		mTitle.text =  GameGlobal.GetInstance().translate.traducir("BUY MAGNET");
		mText.text =  GameGlobal.GetInstance().translate.traducir("Attracts nearby coins");
		// Five-digit padding: 7 becomes "00007" and 1500 becomes "01500"; once a check pads the
		// string, it reaches length 5, so no later check adds more.
		string another = globalScoreUNL.power1Cost.ToString();
		if(another.Length == 1 )
			another = "0000" + another;

		if(another.Length == 2 )
			another = "000" + another;

		if(another.Length == 3 )
			another = "00" + another;

		if(another.Length == 4 )
			another = "0" + another;

		mTextMoney.text 	= another;

		// With one magnet level owned, level1 shows and the price becomes power2Cost.
		if(globalScoreUNL.numImanPU > 0 ){
			level1.SetActiveRecursively(true);

			mTitle.text =  GameGlobal.GetInstance().translate.traducir("UPGRADE  MAGNET");
			mText.text =  GameGlobal.GetInstance().translate.traducir("Attracts nearby ice&\ncreams and coins");
			another  = globalScoreUNL.power2Cost.ToString();
			if(another.Length == 1 )
				another = "0000" + another;

			if(another.Length == 2 )
				another = "000" + another;

			if(another.Length == 3 )
				another = "00" + another;

			if(another.Length == 4 )
				another = "0" + another;

			mTextMoney.text 	= another;
		}

		if(globalScoreUNL.numImanPU > 1 ){
			level2.SetActiveRecursively(true);
			mTitle.text =  GameGlobal.GetInstance().translate.traducir("UPGRADE  MAGNET");
			mText.text =  GameGlobal.GetInstance().translate.traducir("Increases the active time\nto 15 seconds");
				another  = globalScoreUNL.power3Cost.ToString();
				if(another.Length == 1 )
					another = "0000" + another;

				if(another.Length == 2 )
					another = "000" + another;

				if(another.Length == 3 )
					another = "00" + another;

				if(another.Length == 4 )
					another = "0" + another;

				mTextMoney.text 	= another;
		}

		if(globalScoreUNL.numImanPU > 2 ){
			level3.SetActiveRecursively(true);
				mTitle.text =  GameGlobal.GetInstance().translate.traducir("UPGRADE  MAGNET");
				mText.text =  GameGlobal.GetInstance().translate.traducir("Increases the active time\nto 20 seconds");
				another  = globalScoreUNL.power4Cost.ToString();
				if(another.Length == 1 )
					another = "0000" + another;

				if(another.Length == 2 )
					another = "000" + another;

				if(another.Length == 3 )
					another = "00" + another;

				if(another.Length == 4 )
					another = "0" + another;

				mTextMoney.text 	= another;
		}

		if(globalScoreUNL.numImanPU > 3 ){
			level4.SetActiveRecursively(true);
				mTitle.text =  GameGlobal.GetInstance().translate.traducir("UPGRADE  MAGNET");
				mText.text =  GameGlobal.GetInstance().translate.traducir("Increases the active time\nto 30 seconds");
				another  = globalScoreUNL.power5Cost.ToString();
				if(another.Length == 1 )
					another = "0000" + another;

				if(another.Length == 2 )
					another = "000" + another;

				if(another.Length == 3 )
					another = "00" + another;

				if(another.Length == 4 )
					another = "0" + another;

				mTextMoney.text 	= another;
		}

		// At five levels the description is cleared and the price reads "00000".
		if(globalScoreUNL.numImanPU > 4 ){
			level5.SetActiveRecursively(true);
			mTitle.text =  GameGlobal.GetInstance().translate.traducir("MAGNET");
			mText.text 	= string.Empty;

			mTextMoney.text 	= "00000";
		}

		
		string localLanguage = Application.systemLanguage.ToString();
		// A stored zh-Hans setting overrides the system language as Chinese.
		if(PlayerPrefs.GetString("language") == "zh-Hans")
			localLanguage ="Chinese";

		// For Chinese, Japanese and Korean, each text's TextMeshChanger, found as the first
		// child's first child, is refreshed.
		if(localLanguage == "Chinese" || localLanguage == "Japanese" || localLanguage == "Korean"){
			StartCoroutine(((TextMeshChanger)mTitle.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
			StartCoroutine(((TextMeshChanger)mText.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
		}
	}

}
