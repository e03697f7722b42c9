/*
 * Drives the store button for character 2, which must be bought with coins before it can be
 * selected. Start reads the ownership flag character02 and the price from the shared
 * scoreGlobalUNL, localizes the label, and either shows a selection marker or hides both markers
 * and shows a zero-padded price. A click on an unowned character opens a confirmation menu when
 * the coins suffice, or a coins menu otherwise. updateState then waits for the list focus to
 * return to 0 and, if the confirmation's yesNo is set, marks the character owned and selected and
 * saves. Update keeps the marker inactive whenever another character is selected.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class BChar02 : ButtonPU {

public GameObject buyButton;
public GameObject cText;
public GameObject activeGO;
public GameObject inactiveGO;
private bool isActive;
public TextMesh mText;
public TextMesh mTextMoney;
private scoreGlobalUNL globalScoreUNL;
private bool isGlobalMode;
public GameObject sureMenu;
public GameObject coinsMenu;
private guiScrollList guiscroll;
/// <summary>
/// Copied from globalScoreUNL.character02 in Start; nonzero means owned, and updateState sets it to
/// 1 after a confirmed purchase.
/// </summary>
private int comprado;

/// <summary>
/// Unity runs OnEnable before Start, so on the first enable comprado is still 0 and both markers
/// are hidden; Start then sets the real state.
/// </summary>
public override void OnEnable () {

	if (comprado != 0){
	buyButton.SetActiveRecursively(false);
	mTextMoney.gameObject.SetActiveRecursively( false);
	cText.SetActiveRecursively(false);
	

	inactiveGO.SetActiveRecursively(false);
	activeGO.SetActiveRecursively(true);
	
	}else{
	inactiveGO.SetActiveRecursively(false);
	activeGO.SetActiveRecursively(false);
	}
}

protected override void Start () {
	guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
	isGlobalMode = false;
	GameObject gScoreObj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
	if (gScoreObj){
		isGlobalMode = true;
		globalScoreUNL = (scoreGlobalUNL)gScoreObj.GetComponent(typeof(scoreGlobalUNL));
		
		
		Shader shade;
		Font fon;
		// A stored language of zh-Hant or zh-Hans selects the shared font even when the system
		// language is not Chinese.
		if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese){
				shade = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				fon = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = fon;
				mText.transform.renderer.material = fon.material;
				mText.transform.renderer.material.shader = shade;
				mText.transform.renderer.material.SetColor("_Color", Color.white );		
		}
		
		if (Application.systemLanguage == SystemLanguage.Japanese){
				shade = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				fon = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = fon;
				mText.characterSize = 0.8f;
				mText.transform.renderer.material = fon.material;
				mText.transform.renderer.material.shader = shade;
				mText.transform.renderer.material.SetColor("_Color", Color.white );		
		}
		
		if (Application.systemLanguage == SystemLanguage.Korean){
				shade = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				fon = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = fon;
				mText.transform.renderer.material = fon.material;
				mText.transform.renderer.material.shader = shade;
				mText.transform.renderer.material.SetColor("_Color", Color.white );		
		}
		
		if (Application.systemLanguage == SystemLanguage.Russian){
				shade = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				fon = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				mText.font = fon;
				mText.transform.renderer.material = fon.material;
				mText.transform.renderer.material.shader = shade;
				mText.transform.renderer.material.SetColor("_Color", Color.white );		
		}
		
		
	}
	
		// Later matching lines overwrite earlier ones, so the stored Chinese setting is overridden
		// only by the Russian, Portuguese or Japanese system-language lines that follow it.
		mText.text = "KASTOR\nPink skater beaver";
	if (Application.systemLanguage == SystemLanguage.English) mText.text = "KASTOR\nPink skater beaver";
	if (Application.systemLanguage == SystemLanguage.French) mText.text = "KASTOR\nCastor skater rose";
	if (Application.systemLanguage == SystemLanguage.Spanish) mText.text = "KASTOR\nEl castor skater rosa";
	if (Application.systemLanguage == SystemLanguage.German) mText.text = "KASTOR\nRosa Skater-Biber";
	if (Application.systemLanguage == SystemLanguage.Italian) mText.text = "KASTOR\nCastoro skater rosa";
	if (Application.systemLanguage == SystemLanguage.Korean) mText.text = "캐스터\n" + "핑크 스케이터 비버";
	if (Application.systemLanguage == SystemLanguage.Chinese) mText.text = "KASTOR" + "\n" + "粉色的海狸滑冰手";
	if (PlayerPrefs.GetString("language") == "zh-Hant") mText.text = "KASTOR" + "\n" + "粉色的海狸滑冰手";
	if (PlayerPrefs.GetString("language") == "zh-Hans") mText.text = "KASTOR" + "\n" + "粉色的海狸滑冰手";
	if (Application.systemLanguage == SystemLanguage.Russian) mText.text = "КАСТОР" + "\n" + "розовый бобер на скейте";
	if (Application.systemLanguage == SystemLanguage.Portuguese) mText.text = "KASTOR\no castor skatista cor-de-rosa";
	if (Application.systemLanguage == SystemLanguage.Japanese) mText.text = "KASTOR\n" + "ピンクのスケータービーバー";
	
	comprado = globalScoreUNL.character02;
		if (comprado != 0){
			buyButton.SetActiveRecursively(false);
			mTextMoney.gameObject.SetActiveRecursively( false);
			cText.SetActiveRecursively(false);
			
			if (globalScoreUNL.selectedCharacter == 2){
				inactiveGO.SetActiveRecursively(false);
				activeGO.SetActiveRecursively(true);
				isActive = true;
			}else{
				inactiveGO.SetActiveRecursively(true);
				activeGO.SetActiveRecursively(false);
				isActive = false;
			}
			
		}else{
			
			// An unowned character shows neither marker, only the price.
			inactiveGO.SetActiveRecursively(false);
			activeGO.SetActiveRecursively(false);
			
			string text = globalScoreUNL.character02Cost.ToString();
			// Pads the price to five digits: a cost of 250 gives "250", length 3, then "00250",
			// which no later check matches; values of five or more digits are left unchanged.
			if (text.Length == 1) text = "0000" + text;
			if (text.Length == 2) text = "000" + text;
			if (text.Length == 3) text = "00" + text;
			if (text.Length == 4) text = "0" + text;
			mTextMoney.text = text;
		}
}

public override void clickMePU(){
	// An affordable purchase starts both menu.purchase and updateState together; updateState
	// decides ownership only after its wait.
	if (comprado == 0){
		int price;
			price = globalScoreUNL.character02Cost;
			if (globalScoreUNL.totalCoins >= price){
				
				sureMenu.SetActiveRecursively(true);
				menuSure menu = (menuSure)sureMenu.GetComponent(typeof(menuSure));
				if (menu){
					menu.character02 = true;
					menu.cost = price;
					StartCoroutine(menu.purchase());
					StartCoroutine(updateState());
				}
			
			}else{
			
				coinsMenu.SetActiveRecursively(true);
				menuCoins menu2 = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
				if (menu2) menu2.moreCoins();
			}
	}else{
			
			
			// A second click on an already-selected owned character only resets the list focus.
			if (globalScoreUNL.selectedCharacter != 2){
				buyButton.SetActiveRecursively(false);
				mTextMoney.gameObject.SetActiveRecursively( false);
				cText.SetActiveRecursively(false);
				
				globalScoreUNL.selectedCharacter = 2;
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
/// Waits at least two frames and then until the list focus is 0, and only then reads the
/// confirmation result.
/// </summary>
public override IEnumerator updateState(){
	yield return null;
	yield return null;
	while( guiscroll.focus != 0) yield return null;
	
	menuSure menu = (menuSure)sureMenu.GetComponent(typeof(menuSure));
	// If yesNo is false, comprado stays 0 and the button keeps its purchase state.
	if (menu.yesNo) comprado = 1;
		
		if (comprado != 0){
			buyButton.SetActiveRecursively(false);
			mTextMoney.gameObject.SetActiveRecursively( false);
			cText.SetActiveRecursively(false);
			
			inactiveGO.SetActiveRecursively(false);
			globalScoreUNL.selectedCharacter = 2;
			activeGO.SetActiveRecursively(true);
			isActive = true;
			globalScoreUNL.writeToDisk();
			
		}
}

/// <summary>
/// Runs every frame; only deactivates, so an owned button turns inactive as soon as
/// selectedCharacter holds any value other than 2.
/// </summary>
public override void Update(){
	if (comprado != 0 && globalScoreUNL.selectedCharacter != 2){
		inactiveGO.SetActiveRecursively(true);
		activeGO.SetActiveRecursively(false);
		isActive = false;
	}
}
}
