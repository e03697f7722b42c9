/*
 * Runs the extra-life shop panel, which has one flat price and shows how many extra lives the
 * player owns. Start fills the texts, and doClick opens either the confirm menu or the coins menu.
 * updateState redraws only the owned count, once shouldActive is non-zero again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExtraLifeStore : GenericTier
{
	public TextMesh mText;
	public TextMesh mTitle;
	public TextMesh mTextMoney;
	public TextMesh haveText;
		
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	
	public Window guiscroll;
	
	/// <summary>
	/// Besides the tag lookup, this fills the title, description, padded single01Cost price and
	/// owned count. It reads globalScoreUNL directly, so the tagged score object must be present.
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
		this.mTitle.text = GameGlobal.GetInstance().translate.traducir("EXTRA LIFE");
		this.mText.text = GameGlobal.GetInstance().translate.traducir("Come back to life!");
		string aux = globalScoreUNL.single01Cost.ToString();
		if(aux.Length == 1) aux = "0000"+aux;
		if(aux.Length == 2) aux = "000"+aux;
		if(aux.Length == 3) aux = "00"+aux;
		if(aux.Length == 4) aux = "0"+aux;
        this.mTextMoney.text = aux;
		int count = globalScoreUNL.numextraLifePU;
		string text = count.ToString();
		// Pads the owned count to two digits, so 7 becomes "07". Counts of 10 or more are
		// unchanged.
		if (text.Length == 1) text = "0" + text;
		this.haveText.text = text;
	}
	
	public override void customInit()
	{
		this.Start();
	}
	
	public override IEnumerator  doClick (){
        // Plays the AudioSource on the object tagged "clickSound" before any purchase logic.
        AudioSource audio = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
        audio.Play();

		this.guiscroll.shouldActive = 0;
		int cost = 0;
		// There are no tiers, so single01Cost is the price every time. With enough coins the
		// confirm menu is marked extraLifeSU, and otherwise the coins menu opens.
		cost = globalScoreUNL.single01Cost;
		if(globalScoreUNL.totalCoins >=  cost)
		{
			sureMenu.SetActiveRecursively(true);
			menuSure sureMen = (menuSure) sureMenu.GetComponent(typeof(menuSure));
			if(sureMen) {
				sureMen.extraLifeSU = true;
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
		yield break;
	}
	
	/// <summary>
	/// After two frames and the wait on shouldActive, only the owned count is refreshed. The title,
	/// description and price set in Start are left alone.
	/// </summary>
	public override IEnumerator  updateState (){
		yield return null;
		yield return null;
		
		while(guiscroll.shouldActive == 0)
			yield return null;

		int count = globalScoreUNL.numextraLifePU;
		string text = count.ToString();
		if (text.Length == 1) text = "0" + text;
		this.haveText.text = text;
	}
}
