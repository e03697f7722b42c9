/*
 * Runs the character gallery, where the player previews one of five characters and then selects or
 * buys it. A shared scoreGlobalUNL component holds both the committed choice (selectedCharacter)
 * and the previewed one (want_selectedCharacter). Clicks change only the previewed value; _Update
 * then redraws the highlight, name and price panel, and pjShow swaps the 3D model. The select/buy
 * button runs buyChar, which commits owned characters at once, or opens the confirm menu
 * (sureMenu) or the coins menu. While the confirm menu is open, shouldActive is 0 and Update
 * ignores clicks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pjChar_gallery : Window{

	public Camera  guiCam;
	public Collider nicoCollider01;
	public Collider rufusCollider02;
	public Collider eudesCollider03;
	public Collider alcesteCollider04;
	public Collider luiseteCollider05;
	public Collider selectBuyCollider;

	public Transform select01;
	public Transform select02;
	public Transform select03;
	public Transform select04;
	public Transform select05;

	public TextMesh  pjNameText;
	public TextMesh  pjPriceText;

	public pjSelection_gallery pjShow;

	public menuSure sureMenu;
	public GameObject coinsMenu;
	
	/// <summary>
	/// Found by tag in Start and shared through want_* and selected* fields with pjShow and the
	/// purchase menus.
	/// </summary>
	scoreGlobalUNL globalScoreUNL;
	
	public GameObject toBuy;
	public GameObject toSelect;
	public GameObject toSelected;
	
	public override void Start ()
	{
		
		
		
		// Start needs an object tagged ScoreGlobalUNL that has a scoreGlobalUNL component;
		// otherwise globalScoreUNL stays null and the next assignment throws.
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(go)
			globalScoreUNL = go.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
		
		// Copying the committed values into the want_* fields makes the preview open on the
		// current character, bike and custom item.
		globalScoreUNL.want_selectedCharacter = globalScoreUNL.selectedCharacter;
		globalScoreUNL.want_selectedBike = globalScoreUNL.selectedBike;
		globalScoreUNL.want_selectedCustom = globalScoreUNL.selectedCustom;
		
		_Update();
		pjShow._Update();
	}
	
	public override void _Update(){
		
		
		
		// Both buttons are hidden first, so only the branch chosen below turns one back on. A
		// price-only case leaves both hidden.
		toSelect.SetActiveRecursively(false);
		toSelected.SetActiveRecursively(false);
		
		// Every frame is reset to scale 1 first, so only the previewed one ends up enlarged to
		// 1.15.
		select01.localScale = new Vector3(1, 1, 1);
		select02.localScale = new Vector3(1, 1, 1);
		select03.localScale = new Vector3(1, 1, 1);
		select04.localScale = new Vector3(1, 1, 1);
		select05.localScale = new Vector3(1, 1, 1);
		
		//resaltado de los bocoitos
		
		if(globalScoreUNL.want_selectedCharacter == 1)
			select01.localScale = new Vector3(1.15f, 1.15f, 1.15f);
		
		if(globalScoreUNL.want_selectedCharacter == 2)
			select02.localScale = new Vector3(1.15f, 1.15f, 1.15f);
		
		if(globalScoreUNL.want_selectedCharacter == 3)
			select03.localScale = new Vector3(1.15f, 1.15f, 1.15f);
		
		if(globalScoreUNL.want_selectedCharacter == 4)
			select04.localScale = new Vector3(1.15f, 1.15f, 1.15f);
		
		if(globalScoreUNL.want_selectedCharacter == 5)
			select05.localScale = new Vector3(1.15f, 1.15f, 1.15f);
		
		
		//Nombres PJ
				
		if(globalScoreUNL.want_selectedCharacter == 1)
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Nicholas");
		
		if(globalScoreUNL.want_selectedCharacter == 2)
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Rufus");
		
		if(globalScoreUNL.want_selectedCharacter == 3)
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Eddie");
		
		if(globalScoreUNL.want_selectedCharacter == 4)
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Alec");
		
		if(globalScoreUNL.want_selectedCharacter == 5)
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Louise");
	
		//panel derecho
		
		if(globalScoreUNL.want_selectedCharacter == globalScoreUNL.selectedCharacter){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Selected");
			toSelected.SetActiveRecursively(true);
			toSelect.SetActiveRecursively(true);
		}
		else if(globalScoreUNL.want_selectedCharacter == 1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if(globalScoreUNL.want_selectedCharacter == 2 && globalScoreUNL.character02 == 0)
			pjPriceText.text = "3000";
		else if(globalScoreUNL.want_selectedCharacter == 2 && globalScoreUNL.character02 == 1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if(globalScoreUNL.want_selectedCharacter == 3 && globalScoreUNL.character03 == 0)
			pjPriceText.text = "2000";
		else if(globalScoreUNL.want_selectedCharacter == 3 && globalScoreUNL.character03 == 1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if(globalScoreUNL.want_selectedCharacter == 4 && globalScoreUNL.character04 == 0)
			pjPriceText.text = "4000";
		else if(globalScoreUNL.want_selectedCharacter == 4 && globalScoreUNL.character04 == 1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if(globalScoreUNL.want_selectedCharacter == 5 && globalScoreUNL.character05 == 0)
			pjPriceText.text = "5000";
		else if(globalScoreUNL.want_selectedCharacter == 5 && globalScoreUNL.character05 == 1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		
		
		
		
		
		
		// A saved "zh-Hans" language preference counts as Chinese even when the system language
		// differs.
		string systemLanguage = Application.systemLanguage.ToString();
		if(PlayerPrefs.GetString("language") == "zh-Hans")
			systemLanguage = "Chinese";
		
		// For these three languages, the TextMeshChanger on each text's first grandchild is re-run
		// so the new text is redrawn.
		if (systemLanguage == "Chinese" || systemLanguage == "Japanese" || systemLanguage == "Korean"){
			StartCoroutine(((TextMeshChanger)pjNameText.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate() );
			StartCoroutine(((TextMeshChanger)pjPriceText.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate() );
		}
		
	}
	
	/// <summary>
	/// Re-enables click handling and hides both popups, scaling them to zero before the delayed
	/// refresh.
	/// </summary>
	public override void OnEnable(){
		shouldActive = 1;
		sureMenu.gameObject.SetActiveRecursively(false);
		sureMenu.transform.localScale = new Vector3(0, 0, 0);
		
		coinsMenu.SetActiveRecursively(false);
		coinsMenu.transform.localScale = new Vector3(0, 0, 0);
		
		StartCoroutine(waitAndUpdate());
		
	}
	
	/// <summary>
	/// After 0.1 s it hides the popups again and resets the previewed bike and custom values. It
	/// leaves want_selectedCharacter unchanged, so the last previewed character stays shown.
	/// </summary>
	public override IEnumerator waitAndUpdate(){ 
		yield return new WaitForSeconds(0.1f);
		
		sureMenu.gameObject.SetActiveRecursively(false);
		coinsMenu.SetActiveRecursively(false);
		
		globalScoreUNL.want_selectedBike = globalScoreUNL.selectedBike;
		globalScoreUNL.want_selectedCustom = globalScoreUNL.selectedCustom;
		
		pjShow._Update();
		_Update();
	}
	
	/// <summary>
	/// Each collider is ray-tested on its own rather than through a scene-wide raycast. Every
	/// collider the ray hits within 1000 units is handled in the same click.
	/// </summary>
	public override void Update(){
		
		if(shouldActive == 0)
			return;
		
		// Acts on the release of the left button, not the press.
		if(Input.GetMouseButtonUp(0)){
			
			Ray ray = guiCam.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit = new RaycastHit();
			if(nicoCollider01.Raycast(ray, out hit, 1000.0f)){
				// The click sound is looked up by tag on every hit; an object tagged clickSound
				// with an AudioSource must exist.
				AudioSource sound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
				sound.Play();
				
				globalScoreUNL.want_selectedCharacter = 1;
				pjShow._Update();
				_Update();
			}
			
			if(rufusCollider02.Raycast(ray, out hit, 1000.0f)){
				AudioSource sound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
				sound.Play();
				
				Debug.Log("rufus");
				
				globalScoreUNL.want_selectedCharacter = 2;
				pjShow._Update();
				_Update();
			}
			
			if(eudesCollider03.Raycast(ray, out hit, 1000.0f)){
				AudioSource sound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
				sound.Play();
				
				globalScoreUNL.want_selectedCharacter = 3;
				pjShow._Update();
				_Update();
			}
			
			if(alcesteCollider04.Raycast(ray, out hit, 1000.0f)){
				AudioSource sound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
				sound.Play();
				
				globalScoreUNL.want_selectedCharacter = 4;
				pjShow._Update();
				_Update();
			}
			
			if(luiseteCollider05.Raycast(ray, out hit, 1000.0f)){
				AudioSource sound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
				sound.Play();
				
				globalScoreUNL.want_selectedCharacter = 5;
				pjShow._Update();
				_Update();
			}
			
			// StartCoroutine runs buyChar up to its first yield before returning. When the
			// character is owned, the commit has already happened by the time _Update redraws.
			if(selectBuyCollider.Raycast(ray, out hit, 1000.0f)){
				AudioSource sound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
				sound.Play();
				
				StartCoroutine(buyChar());
				_Update();
			}
		}
	}
	
	/// <summary>
	/// Commits the previewed character if it is character 1 or owned. Otherwise it compares coins
	/// against that character's cost. Example: with totalCoins 2500 and character02Cost 3000,
	/// previewing 2 unowned opens the coins menu; with 3000 coins it opens the confirm menu.
	/// </summary>
	public override IEnumerator buyChar(){
		
		if(globalScoreUNL.want_selectedCharacter == 1)
			globalScoreUNL.selectedCharacter = 1;
		
		else if(globalScoreUNL.want_selectedCharacter == 2 && globalScoreUNL.character02 == 1)
			globalScoreUNL.selectedCharacter = 2;
		
		else if(globalScoreUNL.want_selectedCharacter == 3 && globalScoreUNL.character03 == 1)
			globalScoreUNL.selectedCharacter = 3;
		
		else if(globalScoreUNL.want_selectedCharacter == 4 && globalScoreUNL.character04 == 1)
			globalScoreUNL.selectedCharacter = 4;
		
		else if(globalScoreUNL.want_selectedCharacter == 5 && globalScoreUNL.character05 == 1)
			globalScoreUNL.selectedCharacter = 5;
		
		else{
			
			// Stays 0 if want_selectedCharacter is outside 2 to 5, so the coins check then passes.
			int cost = 0;
			if(globalScoreUNL.want_selectedCharacter == 2)
				cost = globalScoreUNL.character02Cost;

			if(globalScoreUNL.want_selectedCharacter == 3)
				cost = globalScoreUNL.character03Cost;
			
			if(globalScoreUNL.want_selectedCharacter == 4)
				cost = globalScoreUNL.character04Cost;
			
			if(globalScoreUNL.want_selectedCharacter == 5)
				cost = globalScoreUNL.character05Cost;
			
			if(globalScoreUNL.totalCoins >= cost){ //show sure menu
				
				// Blocks clicks in Update while the confirm menu is up. This coroutine never sets
				// it back to 1; OnEnable does.
				shouldActive = 0;
				
				sureMenu.gameObject.SetActiveRecursively(true);
				
				// The confirm menu gets a flag for which character to unlock plus its cost, before
				// purchase starts.
				if(globalScoreUNL.want_selectedCharacter == 2)
					sureMenu.character02 = true;
				
				if(globalScoreUNL.want_selectedCharacter == 3)
					sureMenu.character03 = true;
				
				if(globalScoreUNL.want_selectedCharacter == 4)
					sureMenu.character04 = true;
				
				if(globalScoreUNL.want_selectedCharacter == 5)
					sureMenu.character05 = true;
				
				if(globalScoreUNL.want_selectedCharacter == 2)
					sureMenu.cost = globalScoreUNL.character02Cost;
				
				if(globalScoreUNL.want_selectedCharacter == 3)
					sureMenu.cost = globalScoreUNL.character03Cost;
				
				if(globalScoreUNL.want_selectedCharacter == 4)
					sureMenu.cost = globalScoreUNL.character04Cost;
				
				if(globalScoreUNL.want_selectedCharacter == 5)
					sureMenu.cost = globalScoreUNL.character05Cost;
				
				StartCoroutine(sureMenu.purchase());
				

				// Polls isTransction once per frame after a 0.1 s delay, then redraws so a
				// completed purchase shows as "Select".
				yield return new WaitForSeconds(0.1f);
				while(sureMenu.isTransction) yield return null;
				Debug.Log("Finish Compra");
				_Update();
				
			}
			else{//show no coins and option to buy, start shop return.
				coinsMenu.SetActiveRecursively(true);
				// Opens the coins offer only if the menu object carries a menuCoins component.
				menuCoins menu = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
				if(menu)
					menu.moreCoins();
				
			}
		}
	}
}
