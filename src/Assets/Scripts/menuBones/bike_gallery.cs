/*
 * Runs a six-bike gallery menu. The bike on display is kept in globalScoreUNL.want_selectedBike
 * and the chosen bike in selectedBike. Left and right clicks step the shown index with wraparound
 * and refresh both this panel and pjShow. _Update rebuilds the name, price or status text and the
 * toggle graphics from the ownership flags. buyBike then selects an owned bike, opens the store
 * popup for bike 5, opens the sureMenu confirmation and waits for it to finish, or shows the coins
 * menu when coins fall short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class bike_gallery : Window
{
	/// <summary>
	/// Turns the mouse position into the ray tested against the three colliders below.
	/// </summary>
	public Camera guiCam;
	public Collider leftCollider;
	public Collider rightCollider;
	public Collider buyCollider;
	public TextMesh pjNameText;
	public TextMesh pjPriceText;
	/// <summary>
	/// Hidden and scaled to zero on enable; buyBike opens it with a per-bike flag and a cost.
	/// </summary>
	public menuSure sureMenu;
	public GameObject coinsMenu;
	public bikeSelection_gallery pjShow;
	/// <summary>
	/// Found by tag in Start and read by every other method; it stays null if no object carries the
	/// tag.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	public GameObject toBuy;
	public GameObject toSelect;
	public GameObject toSelected;
	/// <summary>
	/// Shown only for bike 5 while doubleCoin is below 2.
	/// </summary>
	public GameObject doubleCoinGraphic;

	// methods

	public override void Start ()
	{
		// GAME OBJECTS
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(go)	globalScoreUNL = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
	}

	public override void OnEnable ()
	{
		// Update ignores clicks while this is 0; buyBike sets 0 when the confirmation opens, and
		// only OnEnable sets it back to 1.
		shouldActive = 1;
		doubleCoinGraphic.SetActiveRecursively(false);
		sureMenu.gameObject.SetActiveRecursively(false);
		sureMenu.transform.localScale = new Vector3(0,0,0);
		coinsMenu.SetActiveRecursively(false);
		coinsMenu.transform.localScale = new Vector3(0,0,0);
		StartCoroutine(waitAndUpdate());
	}

	public override IEnumerator waitAndUpdate ()
	{
		// OnEnable runs before Start on the first enable, so this delay lets Start assign
		// globalScoreUNL before _Update reads it.
		yield return new WaitForSeconds(0.1f);
		_Update();
		pjShow._Update();
	}

	public override void Update ()
	{
		// MOUSE (CLICK)
		if(shouldActive==0) return;
		if(Input.GetMouseButtonUp(0)){
			Ray ray = guiCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Raycasting against this one collider means other geometry can't block the hit; the
			// range is 1000 units.
			if(leftCollider.Raycast(ray, out hit, 1000.0f)){
				GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
				globalScoreUNL.want_selectedBike = globalScoreUNL.want_selectedBike - 1;
				// Wraps backwards, so stepping left from 1 gives 0, which becomes 6.
				if(globalScoreUNL.want_selectedBike <= 0) globalScoreUNL.want_selectedBike = 6;
				pjShow._Update();
				_Update();
			}
			if(rightCollider.Raycast(ray, out hit, 1000.0f)){
				GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
				globalScoreUNL.want_selectedBike = globalScoreUNL.want_selectedBike + 1;
				// Wraps forwards, so stepping right from 6 gives 7, which becomes 1.
				if(globalScoreUNL.want_selectedBike >= 7) globalScoreUNL.want_selectedBike = 1;
				pjShow._Update();
				_Update();
			}
			if(buyCollider.Raycast(ray, out hit, 1000.0f)){
				GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
				// Selecting an owned bike has no yield, so buyBike has already finished that work
				// when _Update runs on the next line.
				StartCoroutine(buyBike());
				_Update();
			}
		}
		// END MOUSE (CLICK)
	}

	public override void _Update ()
	{
		// SWITCH
		///bikes
		toSelect.SetActiveRecursively(false);
		// Everything is cleared first so that only the branches below turn graphics back on.
		toSelected.SetActiveRecursively(false);
		doubleCoinGraphic.SetActiveRecursively(false);
		if(globalScoreUNL.want_selectedBike==1){	pjNameText.text = GameGlobal.GetInstance().translate.traducir("Yellow");}
		if(globalScoreUNL.want_selectedBike==2){	pjNameText.text = GameGlobal.GetInstance().translate.traducir("Blackstar");}
		if(globalScoreUNL.want_selectedBike==3){	pjNameText.text = GameGlobal.GetInstance().translate.traducir("Motoreta");}
		if(globalScoreUNL.want_selectedBike==4){	pjNameText.text = GameGlobal.GetInstance().translate.traducir("Rapide");}
		if(globalScoreUNL.want_selectedBike==5){	pjNameText.text = GameGlobal.GetInstance().translate.traducir("Energy");
			///double coin?
			if(globalScoreUNL.doubleCoin<2) doubleCoinGraphic.SetActiveRecursively(true);
		}
		if(globalScoreUNL.want_selectedBike==6){	pjNameText.text = GameGlobal.GetInstance().translate.traducir("Wooden");}
		// This is tested first, so the currently selected bike shows "Selected" whatever its
		// ownership flag says. Bike 1 has no flag and is always selectable.
		if(globalScoreUNL.want_selectedBike == globalScoreUNL.selectedBike){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Selected");
			toSelected.SetActiveRecursively(true);
			toSelect.SetActiveRecursively(true);
		} else if(globalScoreUNL.want_selectedBike==1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		} else if(globalScoreUNL.want_selectedBike==2 && globalScoreUNL.bike02==0){
			// The shown price is literal text, separate from the bike02Cost value that buyBike
			// compares and charges.
			pjPriceText.text = "2000";
		} else if(globalScoreUNL.want_selectedBike==2 && globalScoreUNL.bike02==1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		} else if(globalScoreUNL.want_selectedBike==3 && globalScoreUNL.bike03==0){
			pjPriceText.text = "3000";
		} else if(globalScoreUNL.want_selectedBike==3 && globalScoreUNL.bike03==1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		} else if(globalScoreUNL.want_selectedBike==4 && globalScoreUNL.bike04==0){
			pjPriceText.text = "4000";
		} else if(globalScoreUNL.want_selectedBike==4 && globalScoreUNL.bike04==1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		} else if(globalScoreUNL.want_selectedBike==5 && globalScoreUNL.doubleCoin<2){
			pjPriceText.text = "";
		} else if(globalScoreUNL.want_selectedBike==5 && globalScoreUNL.doubleCoin==2){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
			doubleCoinGraphic.SetActiveRecursively(false);
		} else if(globalScoreUNL.want_selectedBike==6 && globalScoreUNL.bike06==0){
			pjPriceText.text = "6000";
		} else if(globalScoreUNL.want_selectedBike==6 && globalScoreUNL.bike06==1){
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		// SWITCH CHINESE
		string sysLang = Application.systemLanguage.ToString();
		// A saved "zh-Hans" language preference takes the Chinese path even when the system
		// language differs.
		if(PlayerPrefs.GetString("language")=="zh-Hans") sysLang = "Chinese";
		if(sysLang=="Chinese"||sysLang=="Japanese"||sysLang=="Korean"){
			// forceUpdate lives on the first child of the first child of each text object. This
			// lookup throws if that hierarchy is missing.
			StartCoroutine(((TextMeshChanger)pjNameText.transform.GetChild(0).GetChild(0).
				GetComponent(typeof(TextMeshChanger))).forceUpdate());
			StartCoroutine(((TextMeshChanger)pjPriceText.transform.GetChild(0).GetChild(0).
				GetComponent(typeof(TextMeshChanger))).forceUpdate());
		}
	}

	public override IEnumerator buyBike ()
	{
		// ACTIVAR BICI
		if(globalScoreUNL.want_selectedBike==1){ globalScoreUNL.selectedBike = 1; }
		else if(globalScoreUNL.want_selectedBike==2 && globalScoreUNL.bike02 == 1){ globalScoreUNL.selectedBike = 2; }
		else if(globalScoreUNL.want_selectedBike==3 && globalScoreUNL.bike03 == 1){ globalScoreUNL.selectedBike = 3; }
		else if(globalScoreUNL.want_selectedBike==4 && globalScoreUNL.bike04 == 1){ globalScoreUNL.selectedBike = 4; }
		else if(globalScoreUNL.want_selectedBike==5 && globalScoreUNL.doubleCoin == 2){ globalScoreUNL.selectedBike = 5; }
		else if(globalScoreUNL.want_selectedBike==6 && globalScoreUNL.bike06 == 1){ globalScoreUNL.selectedBike = 6; }
		//comprar otras bicis
		else{
			// ABRIR STORE SI ES ENERGY
			if(globalScoreUNL.want_selectedBike==5){
				// Bike 5 is never bought with coins here. It enables the store camera with
				// openAsPopUp set, and the coroutine ends whether or not a store camera exists.
				if(GameObject.FindWithTag("storeCam")){
					yield return null;
					Camera storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
					yield return null;
					( (storeUnlimited)storeCam.gameObject.GetComponent(typeof(storeUnlimited)) ).openAsPopUp = true;
					storeCam.enabled = true;
				}
				yield break; // BREAK!
			}
			int cost = 0;
			if(globalScoreUNL.want_selectedBike==2)	cost = globalScoreUNL.bike02Cost;
			if(globalScoreUNL.want_selectedBike==3)	cost = globalScoreUNL.bike03Cost;
			if(globalScoreUNL.want_selectedBike==4)	cost = globalScoreUNL.bike04Cost;
			if(globalScoreUNL.want_selectedBike==5)	cost = globalScoreUNL.bike05Cost;
			if(globalScoreUNL.want_selectedBike==6)	cost = globalScoreUNL.bike06Cost;
			///TENEMOS LAS MONEDAS PARA LA BICI SELECCIONADA?
			if(globalScoreUNL.totalCoins >= cost){
				/// DESACTIVAR ESTE MENÚ
				shouldActive = 0;
				/// APARECE EL MENÚ PARA CONFIRMAR COMPRA
				sureMenu.gameObject.SetActiveRecursively(true);
				if(globalScoreUNL.want_selectedBike==2) sureMenu.bike02 = true; 
				if(globalScoreUNL.want_selectedBike==3) sureMenu.bike03 = true; 
				if(globalScoreUNL.want_selectedBike==4) sureMenu.bike04 = true; 
				if(globalScoreUNL.want_selectedBike==5) sureMenu.bike05 = true; 
				if(globalScoreUNL.want_selectedBike==6) sureMenu.bike06 = true; 
				if(globalScoreUNL.want_selectedBike==2)	sureMenu.cost = globalScoreUNL.bike02Cost;
				if(globalScoreUNL.want_selectedBike==3)	sureMenu.cost = globalScoreUNL.bike03Cost;
				if(globalScoreUNL.want_selectedBike==4)	sureMenu.cost = globalScoreUNL.bike04Cost;
				if(globalScoreUNL.want_selectedBike==5)	sureMenu.cost = globalScoreUNL.bike05Cost;
				if(globalScoreUNL.want_selectedBike==6)	sureMenu.cost = globalScoreUNL.bike06Cost;
				// The code waits 0.1 s before polling isTransction and then checks it once per
				// frame until it is false, and only then refreshes the panel.
				StartCoroutine(sureMenu.purchase());
				yield return new WaitForSeconds(0.1f);
				while(sureMenu.isTransction) {yield return null;/*WAIT*/}
				Debug.Log("Finish Compra");
				_Update();
			/// SI NO APARECE EL MENÚ DE MONEDAS
			} else {
				coinsMenu.SetActiveRecursively(true); 
				menuCoins menu = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
				// moreCoins is only called when the menuCoins component is found.
				if(menu) menu.moreCoins();
			}
		}
	}
}
