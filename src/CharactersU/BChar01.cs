/*
 * Drives the store button for character 1 in a scrolling character list, showing the active marker
 * when globalScoreUNL.selectedCharacter is 1 and the inactive marker otherwise. Start finds the
 * shared scoreGlobalUNL and guiScrollList by tag, switches mText to a shared font for Chinese,
 * Japanese, Korean and Russian, and sets the localized label. Start marks the character as owned,
 * so a click selects it, saves the choice through writeToDisk and resets the list focus to 0.
 * Selection is shared state: whenever selectedCharacter holds any other value, Update flips this
 * button back to inactive.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class BChar01 : ButtonPU {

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
/// Ownership flag: nonzero means owned, so clickMePU selects the character instead of starting a
/// purchase; Start sets it to 1.
/// </summary>
private int comprado;

/// <summary>
/// Hides the buy controls and shows the active marker on every enable; if another character is
/// selected, the next Update switches the button to inactive.
/// </summary>
public override void OnEnable () {
	buyButton.SetActiveRecursively(false);
	mTextMoney.gameObject.SetActiveRecursively( false);
	cText.SetActiveRecursively(false);
	
	inactiveGO.SetActiveRecursively(false);
	activeGO.SetActiveRecursively(true);
}

protected override void Start () {
	// Requires an object tagged scrollT carrying a guiScrollList; its focus field is set to 0 on
	// selection and polled by updateState.
	guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
	isGlobalMode = false;
	GameObject gScoreObj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
	if (gScoreObj){
		isGlobalMode = true;
		globalScoreUNL = (scoreGlobalUNL)gScoreObj.GetComponent(typeof(scoreGlobalUNL));
		
		Shader shade;
		Font fon;
		// The font swap happens only when the ScoreGlobalUNL object exists, and the code after
		// this block reads globalScoreUNL without a check, so the scene is expected to contain it.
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

	// The English label is the default, and each later matching line overwrites it, so the last
	// match wins: with system language Russian and the stored language zh-Hant, the Chinese text
	// is set first and then replaced by the Russian text.
	mText.text = "ABY\nThe blue racoon";
	if (Application.systemLanguage == SystemLanguage.English) mText.text = "ABY\nThe blue racoon";
	if (Application.systemLanguage == SystemLanguage.French) mText.text = "ABY\nLe raton-laveur bleu";
	if (Application.systemLanguage == SystemLanguage.Spanish) mText.text = "ABY\nEl mapache azul";
	if (Application.systemLanguage == SystemLanguage.German) mText.text = "ABY\nDer blaue Waschbär";
	if (Application.systemLanguage == SystemLanguage.Italian) mText.text = "ABY\nProcione blu";
	if (Application.systemLanguage == SystemLanguage.Korean) mText.text = "에이비\n" + "파란 너구리";
	if (Application.systemLanguage == SystemLanguage.Chinese) mText.text = "ABY" + "\n" + "蓝色的浣熊";
	if (PlayerPrefs.GetString("language") == "zh-Hant") mText.text = "ABY" + "\n" + "蓝色的浣熊";
	if (PlayerPrefs.GetString("language") == "zh-Hans") mText.text = "ABY" + "\n" + "蓝色的浣熊";
	if (Application.systemLanguage == SystemLanguage.Russian) mText.text = "ЭБИ" + "\n" + "синий енот";
	if (Application.systemLanguage == SystemLanguage.Portuguese) mText.text = "ABY\nO guaxinim azul";
	if (Application.systemLanguage == SystemLanguage.Japanese) mText.text = "ABY\n" + "青いアライグマ";

	comprado = 1;
		if (comprado != 0){
			buyButton.SetActiveRecursively(false);
			mTextMoney.gameObject.SetActiveRecursively( false);
			cText.SetActiveRecursively(false);
			
			// Only one button's marker is active at a time, namely the one whose number equals
			// selectedCharacter.
			if (globalScoreUNL.selectedCharacter == 1){
				inactiveGO.SetActiveRecursively(false);
				activeGO.SetActiveRecursively(true);
				isActive = true;
			}else{
				inactiveGO.SetActiveRecursively(true);
				activeGO.SetActiveRecursively(false);
				isActive = false;
			}
			
		}else{
			string text = globalScoreUNL.single01Cost.ToString();
			if (text.Length == 1) text = "0000" + text;
			if (text.Length == 2) text = "000" + text;
			if (text.Length == 3) text = "00" + text;
			if (text.Length == 4) text = "0" + text;
			mTextMoney.text = text;
		}
}


/// <summary>
/// Because comprado is always nonzero after Start, a click takes the selection branch.
/// </summary>
public override void clickMePU(){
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
			
			
			// When character 1 is already selected, only the list focus is reset.
			if (globalScoreUNL.selectedCharacter != 1){
				buyButton.SetActiveRecursively(false);
				mTextMoney.gameObject.SetActiveRecursively( false);
				cText.SetActiveRecursively(false);
				
				globalScoreUNL.selectedCharacter = 1;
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
/// Skips two frames and then waits until the list focus is 0 before it marks the character selected
/// and saves.
/// </summary>
public override IEnumerator updateState(){
	yield return null;
	yield return null;
	while( guiscroll.focus != 0) yield return null;

		comprado = 1;

		if (comprado != 0){
			buyButton.SetActiveRecursively(false);
			mTextMoney.gameObject.SetActiveRecursively( false);
			cText.SetActiveRecursively(false);
			
			inactiveGO.SetActiveRecursively(false);
			globalScoreUNL.selectedCharacter = 1;
			activeGO.SetActiveRecursively(true);
			isActive = true;
			globalScoreUNL.writeToDisk();
			
		}
}

/// <summary>
/// Only deactivates the button; activation happens in Start, clickMePU and updateState, which set
/// selectedCharacter to 1 themselves.
/// </summary>
public override void Update(){
	if (comprado != 0 && globalScoreUNL.selectedCharacter != 1){
		inactiveGO.SetActiveRecursively(true);
		activeGO.SetActiveRecursively(false);
		isActive = false;
	}
}
}
