/*
 * Builds the store galleries in code, closed, and drives them with taps. Tab colliders on a shared
 * root switch between a character gallery, a bike gallery and an outfit gallery, all under one
 * child. Each gallery is browsed with its own colliders and bought through a confirm popup; when
 * coins are short, a coins popup leads into the store instead. Each test sets the coins (Global or
 * StoreScene), then calls GalleryScene and OpenGallery before tapping, and reads name and price
 * texts, shown models, score fields and saved prefs. The last tests build the run side: the kept
 * character, the menu runner's look, and the gallery characters' clip order.
 */
using UnityEngine;
using Xunit;

// The galleries (characters, bikes, outfits) under their tabs, buying with coins through the confirm popup,
// and what the run then shows of the choice.
public class GalleryTests : StoreStage
{
	galeryUnlimited gal;
	Camera gcam;
	pjChar_gallery chars;
	bike_gallery bikes;
	custom_gallery outfits;
	GameObject charTab, bikeTab, customTab;

	/// <summary>
	/// Taps the object's centre as the gallery camera sees it, then gives the handlers three
	/// frames.
	/// </summary>
	void TapG(GameObject go) { Host.Tap(Host.ScreenPoint(gcam, go.transform.position)); Host.Frames(3); }
	static GameObject Col(Collider c) { return c.gameObject; }
	/// <summary>
	/// Makes n children of parent named item1 to itemN in order, so index i holds item i+1.
	/// </summary>
	static GameObject[] Children(GameObject parent, int n)
	{
		GameObject[] list = new GameObject[n];
		for (int i = 0; i < n; i++) list[i] = Place("item" + (i + 1), null, parent);
		return list;
	}

	// A gallery with its browse and buy colliders, parts and popups.
	T Gallery<T>(GameObject child, Camera cam2d) where T : Window
	{
		// The window sits under the shared child, and its popups are set up before the browse
		// colliders are added.
		GameObject w = Place(typeof(T).Name, null, child);
		T g = Add<T>(w);
		Popups(w, g, cam2d);
		// Only galleries that declare a left or right collider get one: left sits at x -5, right
		// at x -3.
		foreach (string f in new[] { "leftCollider", "rightCollider" })
			if (typeof(T).GetField(f) != null) typeof(T).GetField(f).SetValue(g, Box(f, w, f == "leftCollider" ? -5 : -3, 0).collider);
		// Every gallery gets the gallery camera as guiCam, so taps made through gcam reach it.
		typeof(T).GetField("guiCam").SetValue(g, gcam);
		return Wire(g);
	}

	// The galleries as their scene holds them, closed; the store's camera (if placed) is the real store.
	void GalleryScene()
	{
		GameObject root = Place("galery");
		// The root stays inactive until everything is wired, so no gallery script starts with a
		// field still unset.
		root.SetActive(false);
		gcam = Cam(root);
		gal = Add<galeryUnlimited>(root);
		gal.storeCam = gcam;
		// After a StoreScene the real store camera is the stage camera; otherwise a separate
		// camera fills the field. It starts disabled so the gallery is what shows.
		gal.realStoreCam = cam != null ? cam : Add<Camera>(Place("noStore"));
		gal.realStoreCam.enabled = false;
		GameObject child = gal.storeChild = Place("child", null, root);
		gal.initAnim = Add<Animation>(Place("init", null, child));
		// The tabs sit in a row at y 4.5: characters at -6, bikes at -4, outfits at -2, more coins
		// at 3 and back at 6.
		gal.charCollider = (charTab = Box("charTab", root, -6, 4.5f)).collider;
		gal.bikeCollider = (bikeTab = Box("bikeTab", root, -4, 4.5f)).collider;
		gal.customCollider = (customTab = Box("customTab", root, -2, 4.5f)).collider;
		gal.moreCoinsCollider = Box("moreTab", root, 3, 4.5f).collider;
		gal.backCollider = Box("backTab", root, 6, 4.5f).collider;
		// Each tab-camera field, found by name through reflection, holds the object of its own
		// camera.
		foreach (string f in new[] { "charCam", "bikeCam", "customCam" })
			typeof(galeryUnlimited).GetField(f).SetValue(gal, Add<Camera>(Place(f, null, root)).gameObject);
		Camera cam2d = Cam(Place("cam2d", null, root));

		chars = Gallery<pjChar_gallery>(child, cam2d);
		GameObject w = gal.charGallery = chars.gameObject;
		// The character colliders sit 1.5 apart at y 2, and their transforms also serve as the
		// select markers.
		chars.nicoCollider01 = Box("nico", w, -6, 2).collider;
		chars.rufusCollider02 = Box("rufus", w, -4.5f, 2).collider;
		chars.eudesCollider03 = Box("eudes", w, -3, 2).collider;
		chars.alcesteCollider04 = Box("alceste", w, -1.5f, 2).collider;
		chars.luiseteCollider05 = Box("luisete", w, 0, 2).collider;
		chars.selectBuyCollider = Box("buy", w, 4, -2).collider;
		chars.select01 = chars.nicoCollider01.transform; chars.select02 = chars.rufusCollider02.transform;
		chars.select03 = chars.eudesCollider03.transform; chars.select04 = chars.alcesteCollider04.transform;
		chars.select05 = chars.luiseteCollider05.transform;
		GameObject show = Place("show", null, w);
		// Five models in order, nico to luisete; the bike gallery has six.
		GameObject[] c = Children(show, 5);
		chars.pjShow = Add<pjSelection_gallery>(show);
		chars.pjShow.char01_nico = c[0]; chars.pjShow.char02_rufus = c[1]; chars.pjShow.char03_eudes = c[2];
		chars.pjShow.char04_alceste = c[3]; chars.pjShow.char05_luisete = c[4];

		bikes = Gallery<bike_gallery>(child, cam2d);
		w = gal.bikeGallery = bikes.gameObject;
		bikes.buyCollider = Box("buy", w, 4, -2).collider;
		show = Place("show", null, w);
		c = Children(show, 6);
		bikeSelection_gallery bs = bikes.pjShow = Add<bikeSelection_gallery>(show);
		bs.char01_nico = c[0]; bs.char02_rufus = c[1]; bs.char03_eudes = c[2]; bs.char04_alceste = c[3]; bs.char05_luisete = c[4]; bs.char06_luisete = c[5];

		outfits = Gallery<custom_gallery>(child, cam2d);
		w = gal.capGallery = outfits.gameObject;
		outfits.buyCollider = Box("buy", w, 4, -2).collider;
		// Makes one selectCustom per character, each with four hats, four materials and its own
		// mesh renderer, so a browsed outfit can be checked on any of them.
		selectCustom[] looks = new selectCustom[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject pj = Place("pj" + i, null, w);
			c = Children(pj, 4);
			selectCustom sc = looks[i] = Add<selectCustom>(pj);
			sc.hat01 = c[0]; sc.hat02 = c[1]; sc.hat03 = c[2]; sc.hat04 = c[3];
			sc.mat01 = new Material(); sc.mat02 = new Material(); sc.mat03 = new Material(); sc.mat04 = new Material();
			sc.mMesh = Add<MeshRenderer>(pj);
		}
		outfits.updateCustom01 = looks[0]; outfits.updateCustom02 = looks[1]; outfits.updateCustom03 = looks[2];
		outfits.updateCustom04 = looks[3]; outfits.updateCustom05 = looks[4];
		// Activating the root starts every script at once; two frames let them settle.
		root.SetActive(true);
		Host.Frames(2);
	}

	/// <summary>
	/// Enabling the gallery camera opens it; 0.8 seconds of play pass before any tap.
	/// </summary>
	void OpenGallery() { gcam.enabled = true; Host.Run(0.8f); }

	// The confirm popup grows from nothing in its animation; the stand-in plays no curves.
	void PopupShown(menuSure ms) { Host.Frames(3); ms.transform.localScale = Vector3.one; }

	[Fact]
	public void ACharacterIsBrowsedBoughtWithCoinsAndSelected()
	{
		Global(2000);
		GalleryScene();
		OpenGallery();
		// The gallery opens on Nicholas, who is already the selected character.
		Assert.Equal("Nicholas", chars.pjNameText.text);
		Assert.Equal("Selected", chars.pjPriceText.text);
		TapG(Col(chars.eudesCollider03));
		Assert.Equal("Eddie", chars.pjNameText.text);
		// Eddie is not owned, so his price shows, and only his model is active.
		Assert.Equal("2000", chars.pjPriceText.text);
		Assert.True(chars.pjShow.char03_eudes.activeSelf);
		Assert.False(chars.pjShow.char01_nico.activeSelf);
		// Buying goes through the confirm popup. Once he is bought the button reads Select, and a
		// second tap makes him character 3.
		TapG(Col(chars.selectBuyCollider));
		PopupShown(chars.sureMenu);
		TapG(Col(chars.sureMenu.yesCollider));
		Host.Run(0.3f);
		Assert.Equal(800, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal(1, PlayerPrefs.GetInt("character03"));
		Assert.Equal("Select", chars.pjPriceText.text);
		TapG(Col(chars.selectBuyCollider));
		Assert.Equal(3, score.selectedCharacter);
		Assert.Equal("Selected", chars.pjPriceText.text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TooFewCoinsForACharacterOpensTheStoreOnItsCoinsPage()
	{
		StoreScene(100);
		GalleryScene();
		OpenGallery();
		TapG(Col(chars.rufusCollider02));
		TapG(Col(chars.selectBuyCollider));
		// With 100 coins the buy tap opens the coins popup, not the confirm one.
		Assert.False(chars.sureMenu.gameObject.activeSelf);
		Assert.True(chars.coinsMenu.activeSelf);
		// Its scale is set by hand, as with the confirm popup, so its more button can be hit.
		chars.coinsMenu.transform.localScale = Vector3.one;
		Host.Run(0.2f);
		// The popup's more button opens the real store on its second page and leaves Rufus
		// unbought.
		TapG(chars.coinsMenu.transform.Find("more").gameObject);
		Host.Frames(3);
		Assert.True(cam.enabled);
		Assert.True(store.win02.activeInHierarchy);
		Assert.False(store.win01.activeInHierarchy);
		Assert.Equal(0, score.character02);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheCharactersTabOpensOnTheSelectedCharacterAfterBrowsing()
	{
		Global(0);
		GalleryScene();
		OpenGallery();
		// Alec is only browsed, never bought or selected.
		TapG(Col(chars.alcesteCollider04));
		Assert.Equal("Alec", chars.pjNameText.text);
		TapG(bikeTab);
		Assert.True(bikes.gameObject.activeSelf);
		Assert.False(chars.gameObject.activeSelf);
		// Coming back to the characters tab resets the browsed choice to the selected character,
		// Nicholas.
		TapG(charTab);
		Host.Run(0.2f);
		Assert.Equal(1, score.want_selectedCharacter);
		Assert.Equal("Nicholas", chars.pjNameText.text);
		Assert.True(chars.pjShow.char01_nico.activeSelf);
	}

	[Fact]
	public void BikesAreBrowsedRoundTheListBoughtAndSelected()
	{
		Global(1500);
		GalleryScene();
		OpenGallery();
		TapG(bikeTab);
		Host.Run(0.2f);
		// Bikes open on Yellow. Going left from there wraps round the list to Wooden at 6000, and
		// two steps right pass Yellow to reach Blackstar, which shows model two.
		Assert.Equal("Yellow", bikes.pjNameText.text);
		TapG(Col(bikes.leftCollider));
		Assert.Equal("Wooden", bikes.pjNameText.text);
		Assert.Equal("6000", bikes.pjPriceText.text);
		TapG(Col(bikes.rightCollider));
		TapG(Col(bikes.rightCollider));
		Assert.Equal("Blackstar", bikes.pjNameText.text);
		Assert.True(bikes.pjShow.char02_rufus.activeSelf);
		TapG(Col(bikes.buyCollider));
		PopupShown(bikes.sureMenu);
		TapG(Col(bikes.sureMenu.yesCollider));
		Host.Run(0.3f);
		Assert.Equal(400, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal(1, PlayerPrefs.GetInt("bike02"));
		// Once the bike is bought, a second tap selects it as bike 2.
		TapG(Col(bikes.buyCollider));
		Assert.Equal(2, score.selectedBike);
		Assert.Equal("Selected", bikes.pjPriceText.text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheEnergyBikeIsNotSoldForCoinsButOpensTheStore()
	{
		StoreScene(9000);
		GalleryScene();
		OpenGallery();
		TapG(bikeTab);
		// The energy bike, number 5, is chosen by setting the score field directly instead of
		// browsing to it.
		score.want_selectedBike = 5;
		TapG(Col(bikes.buyCollider));
		Host.Frames(3);
		// Its buy tap opens the store instead of the confirm popup, and no coins are spent.
		Assert.False(bikes.sureMenu.gameObject.activeSelf);
		Assert.True(cam.enabled);
		Assert.True(store.win02.activeInHierarchy);
		Assert.Equal(9000, score.totalCoins);
	}

	[Fact]
	public void AnOutfitIsBrowsedShownOnTheCharactersAndBoughtOrLeft()
	{
		Global(2500);
		GalleryScene();
		OpenGallery();
		TapG(customTab);
		Host.Run(0.2f);
		// Outfits open on Helmet; one step right is Indian at 2000.
		Assert.Equal("Helmet", outfits.pjNameText.text);
		TapG(Col(outfits.rightCollider));
		Assert.Equal("Indian", outfits.pjNameText.text);
		Assert.Equal("2000", outfits.pjPriceText.text);
		// Browsing already dresses the characters: the third one shows the second hat and the
		// second material.
		Assert.True(outfits.updateCustom03.hat02.activeSelf);
		Assert.Same(outfits.updateCustom03.mat02, outfits.updateCustom03.mMesh.material);
		TapG(Col(outfits.buyCollider));
		PopupShown(outfits.sureMenu);
		// No closes the popup with nothing spent and nothing owned.
		TapG(Col(outfits.sureMenu.noCollider));
		Host.Run(0.3f);
		Assert.Equal(2500, score.totalCoins);
		Assert.Equal(0, score.custom02);
		TapG(Col(outfits.buyCollider));
		PopupShown(outfits.sureMenu);
		TapG(Col(outfits.sureMenu.yesCollider));
		Host.Run(0.3f);
		// Yes then buys the outfit: 2500 less 2000 leaves 500.
		Assert.Equal(1, PlayerPrefs.GetInt("custom02"));
		Assert.Equal(500, PlayerPrefs.GetInt("totalCoinsUNL"));
		// A tap on the bought outfit selects it as outfit 2.
		TapG(Col(outfits.buyCollider));
		Assert.Equal(2, score.selectedCustom);
		Assert.Empty(Device.errors);
	}

	// ---- the character rows of the list store ----

	[Fact]
	public void ACharacterRowIsBoughtAndSelectedThenAnOwnedRowIsSelectedFree()
	{
		// The list store starts with 2000 coins, and character05 is marked as owned before the
		// rows start.
		GameObject root = ListScene(2000);
		score.character05 = 1;
		BChar01 nico = ListRow<BChar01>(lista1, 0);
		BChar06 six = ListRow<BChar06>(lista1, -1.5f);
		OpenList(root);
		// The sixth row's price shows as five digits, 01300.
		Assert.Equal("01300", six.mTextMoney.text);
		TapAt(six.gameObject);
		Assert.True(sure.activeSelf);
		// Yes buys and selects in one step: 2000 less 1300 leaves 700, and the row's active mark
		// shows.
		TapAt(yes);
		Host.Frames(5);
		Assert.Equal(700, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal(1, PlayerPrefs.GetInt("character06"));
		Assert.Equal(6, PlayerPrefs.GetInt("selectedCharacter"));
		Assert.True(six.activeGO.activeSelf);
		// Tapping the owned first row selects it with no confirm tap and moves the active mark to
		// it.
		TapAt(nico.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedCharacter"));
		Assert.True(nico.activeGO.activeSelf);
		Assert.False(six.activeGO.activeSelf);
		Assert.Empty(Device.errors);
	}

	// ---- what the run shows ----

	[Fact]
	public void TheRunKeepsOnlyTheSelectedCharacter()
	{
		// Character 3 is the selection, so the third child should be the one kept.
		Global(0);
		score.selectedCharacter = 3;
		GameObject holder = Place("holder");
		// The holder stays inactive until all six characters are wired.
		holder.SetActive(false);
		GameObject[] c = Children(holder, 6);
		selectCharacter sc = Add<selectCharacter>(holder);
		sc.character01 = c[0]; sc.character02 = c[1]; sc.character03 = c[2]; sc.character04 = c[3]; sc.character05 = c[4]; sc.character06 = c[5];
		holder.SetActive(true);
		Host.Frames(2);
		Assert.True(c[2].activeSelf);
		// The kept character is moved out to the scene root. The others are destroyed, so Unity's
		// == reports them as null.
		Assert.Null(c[2].transform.parent);
		Assert.True(c[0] == null && c[5] == null);
	}

	[Fact]
	public void TheMenuRunnerWearsTheSelectedCharacterOutfitAndBikeUnlessInPlay()
	{
		Global(0);
		// Selections count from 1: character 2, outfit 3 and bike 4 map to c[1], h[2] and b[3].
		score.selectedCharacter = 2; score.selectedCustom = 3; score.selectedBike = 4;
		MenuGUI menu = Add<MenuGUI>(Place("menu", "GUI_menu"));
		// The menu, fox, runner and animation scripts are disabled, so only the selection scripts
		// act on them.
		menu.enabled = false;
		FoxChocaCon fox = Add<FoxChocaCon>(Place("fox", "FoxCollider"));
		fox.enabled = false;
		Add<FoxfRunnerUnl>(Place("runner", "FoxTag")).enabled = false;
		AnimationFoxUnl anim = Add<AnimationFoxUnl>(Place("anim"));
		anim.enabled = false;
		GameObject pj = Place("pj");
		pj.SetActive(false);
		GameObject[] c = Children(pj, 5);
		foreach (GameObject ch in c) Add<Animation>(ch);
		// Only the second character carries a RUFUS001 mesh, and that mesh becomes the fox's
		// malla02 once this character is chosen.
		Add<MeshRenderer>(Place("RUFUS001", null, c[1]));
		inGame_selectChar selChar = Add<inGame_selectChar>(pj);
		selChar.char01 = c[0]; selChar.char02 = c[1]; selChar.char03 = c[2]; selChar.char04 = c[3]; selChar.char05 = c[4];
		selChar.mAnim = anim;
		selChar.plano1_1 = Place("plano", null, pj); Add<Animation>(selChar.plano1_1);
		GameObject[] h = Children(Place("hats", null, pj), 4);
		foreach (GameObject hat in h) Add<MeshRenderer>(hat);
		inGame_selectHat selHat = Add<inGame_selectHat>(pj);
		selHat.parentPJ = pj;
		selHat.custom01 = h[0]; selHat.custom02 = h[1]; selHat.custom03 = h[2]; selHat.custom04 = h[3];
		selHat.mRender = Add<MeshRenderer>(pj);
		selHat.mMaterial01 = new Material(); selHat.mMaterial02 = new Material(); selHat.mMaterial03 = new Material(); selHat.mMaterial04 = new Material();
		GameObject[] b = Children(Place("bikes", null, pj), 6);
		// Each bike carries a BICI mesh; the chosen bike's mesh becomes malla01.
		foreach (GameObject bike in b) { Add<Animation>(bike); Add<MeshRenderer>(Place("BICI", null, bike)); }
		inGame_selectBike01 selBike = Add<inGame_selectBike01>(pj);
		selBike.bike01 = b[0]; selBike.bike02 = b[1]; selBike.bike03 = b[2]; selBike.bike04 = b[3]; selBike.bike05 = b[4]; selBike.bike06 = b[5];
		selBike.mAnim = anim;
		pj.SetActive(true);
		Host.Run(0.5f);
		Assert.True(c[1].activeSelf);
		Assert.False(c[0].activeSelf);
		// The nicoAnim field takes the chosen character's Animation, whichever character that is.
		Assert.Same(c[1].GetComponent<Animation>(), anim.nicoAnim);
		Assert.Same(c[1].transform.Find("RUFUS001").renderer, fox.malla02);
		Assert.True(h[2].activeSelf);
		Assert.False(h[0].activeSelf);
		Assert.Same(selHat.mMaterial03, selHat.mRender.sharedMaterial);
		Assert.True(b[3].activeSelf);
		Assert.False(b[0].activeSelf);
		Assert.Same(b[3].transform.Find("BICI").renderer, fox.malla01);
		Assert.Empty(Device.errors);

		// In play mode, with a game camera present, a changed selection is not applied.
		Camera view = Add<Camera>(Place("gameCam"));
		view.transform.position = new Vector3(0, 0, -10);
		menu.inPlayMode = true;
		score.selectedCharacter = 1;
		Host.Frame();
		Assert.True(c[1].activeSelf);
		Assert.False(c[0].activeSelf);
		view.enabled = false;
		Host.Frame();
		// Once play mode ends and the camera is back on, the new selection, character 1, shows.
		menu.inPlayMode = false;
		view.enabled = true;
		Host.Frame();
		Assert.True(c[0].activeSelf);
		Assert.False(c[1].activeSelf);
	}

	[Fact]
	public void GalleryCharactersPlayTheirEntranceThenTheirLoop()
	{
		Global(0);
		GameObject holder = Place("holder");
		holder.SetActive(false);
		Animation nico = Add<Animation>(Place("nico", null, holder));
		Animation eudes = Add<Animation>(Place("eudes", null, holder));
		Animation alceste = Add<Animation>(Place("alceste", null, holder));
		Add<nicoAnim>(nico.gameObject).mAnim = nico;
		Add<eudesAnim>(eudes.gameObject).mAnim = eudes;
		Add<alcesteAnim>(alceste.gameObject).mAnim = alceste;
		holder.SetActive(true);
		Host.Frame();
		// Nico and Alceste open with galeria2 and Eudes with galeria1; after 1.2 seconds each has
		// moved on to its other clip.
		Assert.True(nico.IsPlaying("galeria2"));
		Assert.True(eudes.IsPlaying("galeria1"));
		Assert.True(alceste.IsPlaying("galeria2"));
		Host.Run(1.2f);
		Assert.True(nico.IsPlaying("galeria1"));
		Assert.True(eudes.IsPlaying("galeria2"));
		Assert.True(alceste.IsPlaying("galeria1"));
		// Reactivating the holder restarts them, so one frame later Nico and Alceste are no longer
		// on galeria1.
		holder.SetActive(false);
		holder.SetActive(true);
		Host.Frame();
		Assert.False(nico.IsPlaying("galeria1"));
		Assert.False(alceste.IsPlaying("galeria1"));
		Assert.Empty(Device.errors);
	}
}
