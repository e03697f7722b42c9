/*
 * Drives the shop entry for character slot 6 with the same flow as the slot 5 button. It reads
 * character06 and character06Cost, marks the confirm menu with character06, and uses
 * selectedCharacter value 6. Start localizes the description and either hides the buy widgets for
 * an owned slot or shows a five-digit price. clickMePU starts a purchase, opens the coins menu, or
 * selects the slot. The updateState coroutine waits for the scroll focus to return to 0 before it
 * reads the confirm answer. Update reacts each frame to selections made by other buttons.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BChar06 : ButtonPU
{
	public GameObject buyButton;
	public GameObject cText;
	public GameObject activeGO;
	public GameObject inactiveGO;
	private bool isActive = false;
	public TextMesh mText;
	public TextMesh mTextMoney;
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode = false;
	public GameObject sureMenu;
	public GameObject coinsMenu;
	private guiScrollList guiscroll;
	/// <summary>
	/// Holds the ownership flag for slot 6. It is 0 while unowned, loaded in Start and set to 1
	/// after a yes in the confirm menu.
	/// </summary>
	private int comprado = 0;
	
	/// <summary>
	/// On first activation this runs before Start, with comprado still 0. After a purchase,
	/// re-enabling shows the active marker, and Update corrects it the next frame if slot 6 is not
	/// selected.
	/// </summary>
	public override void OnEnable()
	{
		if(comprado != 0)
		{
			buyButton.SetActiveRecursively(false);
			mTextMoney.gameObject.SetActiveRecursively(false);
			cText.SetActiveRecursively(false);
			inactiveGO.SetActiveRecursively(false);
			activeGO.SetActiveRecursively(true);
		}
		else
		{
			inactiveGO.SetActiveRecursively(false);
			activeGO.SetActiveRecursively(false);
		}
	}
	protected override void Start()
	{
		// The scroll list's focus is the signal that updateState waits on.
		guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		isGlobalMode = false;
		GameObject globalScoreObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScoreObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalScoreObject.GetComponent(typeof(scoreGlobalUNL));
            
            // A Chinese or Japanese setting loads the storeUnlimited font, applies the shader,
            // tints it white and sets character size 0.8. Korean and Russian below do the same but
            // keep the size.
            if(PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese) {
                Shader myShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                Font myFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
                mText.font = myFont;
                mText.characterSize = 0.8f;
                mText.transform.renderer.material = myFont.material;
                mText.transform.renderer.material.shader = myShader;
                mText.transform.renderer.material.SetColor("_Color", Color.white);
            }

            if(Application.systemLanguage == SystemLanguage.Japanese) {
                Shader myShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                Font myFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
                mText.font = myFont;
                mText.characterSize = 0.8f;
                mText.transform.renderer.material = myFont.material;
                mText.transform.renderer.material.shader = myShader;
                mText.transform.renderer.material.SetColor("_Color", Color.white);
            }

            if(Application.systemLanguage == SystemLanguage.Korean) {
                Shader myShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                Font myFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
                mText.font = myFont;
                mText.transform.renderer.material = myFont.material;
                mText.transform.renderer.material.shader = myShader;
                mText.transform.renderer.material.SetColor("_Color", Color.white);
            }

            if(Application.systemLanguage == SystemLanguage.Russian) {
                Shader myShader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                Font myFont = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
                mText.font = myFont;
                mText.transform.renderer.material = myFont.material;
                mText.transform.renderer.material.shader = myShader;
                mText.transform.renderer.material.SetColor("_Color", Color.white);
            }
		}
		
		// Starts from English and lets each later matching line overwrite it. A saved zh-Hant or
		// zh-Hans preference beats a Korean system language, but Russian, Portuguese and Japanese
		// checks come later and win over it.
		mText.text = "Sheepard\nPlay the hero of \nSaving Private Sheep!";
		if(Application.systemLanguage == SystemLanguage.English) mText.text = "Sheepard\nPlay the hero of \nSaving Private Sheep!";
		if(Application.systemLanguage == SystemLanguage.French) mText.text = "Sheepard\nIncarnez le héros de \nSaving Private Sheep!";
		if(Application.systemLanguage == SystemLanguage.Spanish) mText.text = "Sheepard\n¡Sé el héroe de \nSaving Private Sheep!";
		if(Application.systemLanguage == SystemLanguage.German) mText.text = "Sheepard\nSpiele den Helden von \nSaving Private Sheep!";
		if(Application.systemLanguage == SystemLanguage.Italian) mText.text = "Sheepard\nVesti i panni dell'eroe in \nSaving Private Sheep!"; 

        if (Application.systemLanguage == SystemLanguage.Chinese) mText.text = "Sheepard\n扮演 Saving Private Sheep \n的男主人公！";
        if (Application.systemLanguage == SystemLanguage.Korean) mText.text = "Sheepard\nSaving Private Sheep의 영웅을 \n플레이하세요!";

        if (PlayerPrefs.GetString("language") == "zh-Hant") mText.text = "Sheepard\n扮演 Saving Private Sheep \n的男主人公！";
        if (PlayerPrefs.GetString("language") == "zh-Hans") mText.text = "Sheepard\n扮演 Saving Private Sheep \n的男主人公！";

        if (Application.systemLanguage == SystemLanguage.Russian) mText.text = "Sheepard \nСтаньте героем \nSaving Private Sheep!";
        if (Application.systemLanguage == SystemLanguage.Portuguese) mText.text = "Sheepard\nFaz o papel de herói em \nSaving Private Sheep!";
        if (Application.systemLanguage == SystemLanguage.Japanese) mText.text = "Sheepard\nSaving Private Sheep \nのヒーローをプレイ！";

		// Reads ownership from the global score component, which must have been found in the tag
		// check above.
		comprado = globalScoreUNL.character06;
		if(comprado != 0)
		{
			buyButton.SetActiveRecursively(false);
			mTextMoney.gameObject.SetActiveRecursively(false);
			cText.SetActiveRecursively(false);
			// Owned and currently selected shows the active marker; owned but not selected shows
			// the inactive one.
			if(globalScoreUNL.selectedCharacter == 6)
			{
				inactiveGO.SetActiveRecursively(false);
				activeGO.SetActiveRecursively(true);
				isActive = true;
			}
			else{
				inactiveGO.SetActiveRecursively(true);
				activeGO.SetActiveRecursively(false);
				isActive = false;
			}
		}
		else
		{
			inactiveGO.SetActiveRecursively(false);
			activeGO.SetActiveRecursively(false);
			string coinStr;
			coinStr = globalScoreUNL.character06Cost.ToString();
			// Pads the price to width five, for example 42 becomes "00042". After the first
			// matching pad the length is 5, so the remaining checks are skipped.
			if(coinStr.Length == 1) coinStr = "0000"+coinStr;
			if(coinStr.Length == 2) coinStr = "000"+coinStr;
			if(coinStr.Length == 3) coinStr = "00"+coinStr;
			if(coinStr.Length == 4) coinStr = "0"+coinStr;
			mTextMoney.text = coinStr;
		}
	}
	/// <summary>
	/// Buys, asks for more coins, or selects slot 6, depending on ownership and the coin total.
	/// </summary>
	public override void clickMePU()
	{
		if(comprado == 0)
		{
			int currentCost;
			currentCost = globalScoreUNL.character06Cost;
			// Uses totalCoins >= cost, so an exact balance allows the purchase.
			if(globalScoreUNL.totalCoins >= currentCost)
			{
				sureMenu.SetActiveRecursively(true);
				menuSure menu = (menuSure)sureMenu.GetComponent(typeof(menuSure));
				if(menu)
				{
					// Tells the confirm menu which character and cost it is handling before its
					// purchase coroutine starts.
					menu.character06 = true;
					menu.cost = currentCost;
					StartCoroutine(menu.purchase());
					StartCoroutine(updateState());
				}
			}
			else
			{
				coinsMenu.SetActiveRecursively(true);
				menuCoins menu = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
				if(menu) menu.moreCoins();
			}
		}
		else
		{
			// Selecting writes value 6 to the shared selection and saves it. Other owned buttons
			// then demote themselves in their own Update.
			if(globalScoreUNL.selectedCharacter != 6)
			{
				buyButton.SetActiveRecursively(false);
				mTextMoney.gameObject.SetActiveRecursively(false);
				cText.SetActiveRecursively(false);
				globalScoreUNL.selectedCharacter = 6;
				activeGO.SetActiveRecursively(true);
				isActive = true;
				inactiveGO.SetActiveRecursively(false);
				globalScoreUNL.writeToDisk();
				guiscroll.focus = 0;
			}
			guiscroll.focus = 0;
		}
	}
	/// <summary>
	/// Completes a purchase once the scroll list's focus is 0 again, using the confirm menu's yesNo
	/// answer.
	/// </summary>
	public override IEnumerator updateState()
	{
		// Two frames pass before focus is tested, so a focus that is still 0 from the click does
		// not end the wait early.
		yield return null;
		yield return null;
		while(guiscroll.focus != 0) yield return null;
		menuSure menu = (menuSure)sureMenu.GetComponent(typeof(menuSure));
		// comprado only changes on a yes; after a no the method does nothing further.
		if(menu.yesNo) comprado = 1;
		if(comprado != 0)
		{
			buyButton.SetActiveRecursively(false);
			mTextMoney.gameObject.SetActiveRecursively(false);
			cText.SetActiveRecursively(false);
			inactiveGO.SetActiveRecursively(false);
			// A new purchase becomes the selection at once and is saved to disk.
			globalScoreUNL.selectedCharacter = 6;
			activeGO.SetActiveRecursively(true);
			isActive = true;
			globalScoreUNL.writeToDisk();
		}
	}
	
	/// <summary>
	/// Each frame, an owned entry whose slot is not selected shows the inactive marker. This is how
	/// choosing another character deselects this one.
	/// </summary>
	public override void Update()
	{
		if(comprado != 0 && globalScoreUNL.selectedCharacter != 6)
		{
			inactiveGO.SetActiveRecursively(true);
			activeGO.SetActiveRecursively(false);
			isActive = false;
		}
	}
}
