/*
 * Runs the unlimited-mode store through taps, touches and mouse drags on a scene assembled in
 * code. StoreStage builds one of two layouts: the window store, a storeUnlimited with power-up and
 * coin windows, or the list store, ButtonPU rows under BPestana tabs driven by a guiScrollList.
 * Both layouts share the global score, the click and back sounds, and the confirm and no-coins
 * popups. Wire fills a script's public fields by name through reflection, so the popups must exist
 * before it runs. Roots stay inactive until everything is wired, and the tests then check coins,
 * levels, PlayerPrefs keys and texts.
 */
using UnityEngine;
using Xunit;

// The store overlay of the unlimited mode: its two windows (power-ups, coins) listing tiers in a ScrollView,
// and the confirm (menuSure) and no-coins (menuCoins) popups over them.
public abstract class StoreStage : Stage
{
	protected scoreGlobalUNL score;
	protected Camera cam;
	protected storeUnlimited store;
	protected powerUpsWin powerUps;
	protected purchaseWin coinsWin;
	protected GameObject sure, coins;
	/// <summary>
	/// These colliders are the targets the tests tap.
	/// </summary>
	protected GameObject yes, no, more, backCol, win01Col, win02Col, coinsCol;

	// An object holding a box collider at a point of the store camera's view.
	protected static GameObject Box(string name, GameObject parent, float x, float y, float z = 10)
	{
		GameObject go = Place(name, null, parent);
		go.transform.position = new Vector3(x, y, z);
		Add<BoxCollider>(go);
		return go;
	}

	/// <summary>
	/// The world point is projected through the store camera, and three frames follow so the tap
	/// has been handled before any assert.
	/// </summary>
	protected void TapAt(GameObject go) { Host.Tap(Host.ScreenPoint(cam, go.transform.position)); Host.Frames(3); }

	protected void Global(int coinsHeld)
	{
		// GameGlobal.Instance is static, so it is cleared before each scene is built.
		GameGlobal.Instance = null;
		Add<Translate>(Place("GameGlobal", "GameGlobal"));
		score = Add<scoreGlobalUNL>(Place("ScoreGlobalUNL", "ScoreGlobalUNL"));
		// Purchases are checked against this starting balance; for example, 1000 minus a 200
		// upgrade leaves 800.
		score.totalCoins = coinsHeld;
		Add<AudioSource>(Place("click", "clickSound"));
		Add<AudioSource>(Place("back", "backSound"));
	}

	static readonly string[] parts = { "mText", "mTitle", "mTextMoney", "haveText", "level1", "level2", "level3", "level4", "level5",
		"buyButton", "cText", "activeGO", "inactiveGO", "pjNameText", "pjPriceText", "toBuy", "toSelect", "toSelected", "doubleCoinGraphic" };

	// Gives a script the parts its fields name (texts, marks) and the popups it opens, as its scene holds them.
	protected T Wire<T>(T t, Window owner = null) where T : Component
	{
		// GetFields returns only public fields, and sure and coins must already be set by Popups
		// before this runs.
		foreach (System.Reflection.FieldInfo f in t.GetType().GetFields())
		{
			// A listed part becomes a child with a TextMesh when the field is a TextMesh and a
			// plain child otherwise, so a part of any other type makes SetValue throw. sureMenu
			// takes the menuSure component or the object depending on its type, coinsMenu always
			// takes the object, and guiscroll is filled only when an owner is given.
			if (System.Array.IndexOf(parts, f.Name) >= 0)
				f.SetValue(t, f.FieldType == typeof(TextMesh) ? (object)Add<TextMesh>(Place(f.Name, null, t.gameObject)) : Place(f.Name, null, t.gameObject));
			else if (f.Name == "sureMenu") f.SetValue(t, f.FieldType == typeof(menuSure) ? (object)sure.GetComponent<menuSure>() : sure);
			else if (f.Name == "coinsMenu") f.SetValue(t, coins);
			else if (f.Name == "guiscroll" && owner != null) f.SetValue(t, owner);
		}
		return t;
	}

	protected static Camera Cam(GameObject go) { Camera c = Add<Camera>(go); c.orthographic = true; return c; }

	// The confirm and no-coins popups, giving the taps back to the window when they close.
	protected void Popups(GameObject parent, Window owner, Camera cam2d)
	{
		sure = Place("menuSure", null, parent);
		Add<Animation>(sure);
		menuSure ms = Add<menuSure>(sure);
		ms.cam2d = cam2d; ms.guiScroll = owner; ms.sound = Add<AudioSource>(sure);
		// Yes sits at x -2 and no at x 0, both at y -4.5 and z 5.
		ms.yesCollider = (yes = Box("yes", sure, -2, -4.5f, 5)).collider;
		ms.noCollider = (no = Box("no", sure, 0, -4.5f, 5)).collider;
		coins = Place("menuCoins", null, parent);
		Add<Animation>(coins);
		menuCoins mc = Add<menuCoins>(coins);
		mc.cam2d = cam2d; mc.guiScroll = owner;
		mc.moreCollider = (more = Box("more", coins, 2, -4.5f, 5)).collider;
		// The no-coins popup's "no" collider is kept in no field, so tests reach it with
		// transform.Find("no").
		mc.noCollider = Box("no", coins, -4, -4.5f, 5).collider;
		// text1 is where the popup shows "You don't have enough coins".
		Add<moreCoinsText>(coins).text1 = Add<TextMesh>(Place("text1", null, coins));
	}

	// A tier of the power-ups window, with a collider to tap.
	protected GameObject Tier<T>(GameObject win) where T : GenericTier
	{
		GameObject go = Place(typeof(T).Name, null, win);
		// The "hit" box is the tier's first child, since Wire adds its parts afterwards, which is
		// why tests tap GetChild(0).
		Box("hit", go, 0, 0).GetComponent<BoxCollider>().size = new Vector3(4, 0.9f, 1);
		return Wire(Add<T>(go), powerUps).gameObject;
	}

	/// <summary>
	/// Plain tiers only fill slots with a GenericTier; no test taps them.
	/// </summary>
	protected GameObject Plain(GameObject win) { GameObject go = Place("tier", null, win); Add<GenericTier>(go); return go; }

	// The store as its scene holds it, closed; the camera opens it.
	protected void StoreScene(int coinsHeld)
	{
		Global(coinsHeld);
		GameObject root = Place("storeCam", "storeCam");
		// The root stays inactive until every field is set, so the store scripts first run with
		// the scene complete.
		root.SetActive(false);
		cam = Cam(root);
		store = Add<storeUnlimited>(root);
		store.storeCam = cam;
		GameObject child = store.storeChild = Place("storeChild", null, root);
		store.initAnim = Add<Animation>(Place("init", null, child));
		store.win01Collider = (win01Col = Box("tabPowerUps", root, -5, 4.5f)).collider;
		store.win02Collider = (win02Col = Box("tabCoins", root, -2, 4.5f)).collider;
		store.coinsCollider = (coinsCol = Box("coinsCounter", root, 2, 4.5f)).collider;
		store.backCollider = (backCol = Box("back", root, 5, 4.5f)).collider;
		GameObject win01 = store.win01 = Place("win01", null, child);
		GameObject win02 = store.win02 = Place("win02", null, child);
		powerUps = Add<powerUpsWin>(win01);
		coinsWin = Add<purchaseWin>(win02);
		Camera cam2d = Cam(Place("cam2d", null, root));
		// cam2d starts disabled and is handed to both popups.
		cam2d.enabled = false;
		Popups(root, powerUps, cam2d);
		// The windows are wired only after Popups, because Wire reads sure and coins.
		Wire(powerUps); Wire(coinsWin);
		powerUps.mScroll = Add<ScrollView>(Place("scroll", null, win01));
		powerUps.mScroll.guiCam = cam;
		powerUps.mScroll.transform.position = new Vector3(0, 3, 0);
		powerUps.tier00_1 = Tier<AgilityStore>(win01);
		powerUps.tier01 = Tier<BoostStore>(win01);
		powerUps.tier02 = Tier<GhostStore>(win01);
		powerUps.tier03 = Tier<HealthStore>(win01);
		powerUps.tier04 = Tier<MagnetStore>(win01);
		powerUps.tier05 = Tier<ExtraLifeStore>(win01);
		powerUps.tier00_2 = Tier<Boost01SingleStore>(win01);
		powerUps.tier07 = Tier<Boost02SingleStore>(win01);
		powerUps.tier08 = Plain(win01);
		coinsWin.mScroll = Add<ScrollView>(Place("scroll", null, win02));
		coinsWin.mScroll.guiCam = cam;
		// The nine coin tiers are set by field name; a name that does not exist makes GetField
		// return null and this line throw.
		foreach (string f in new[] { "tier01", "tier02", "tier03", "tier04", "tier05", "tier06", "tier07", "tier08", "tier09" })
			typeof(purchaseWin).GetField(f).SetValue(coinsWin, Plain(win02));
		root.SetActive(true);
		// Two frames after activation, the scripts on the new scene have had time to run.
		Host.Frames(2);
	}

	/// <summary>
	/// Enabling the store camera opens the store, and 1.5 seconds run before the tests tap
	/// anything.
	/// </summary>
	protected void Open() { cam.enabled = true; Host.Run(1.5f); }

	protected T Row<T>() where T : GenericTier { return Object.FindObjectOfType(typeof(T)) as T; }
	/// <summary>
	/// The field has to hold a TextMesh, or the cast throws.
	/// </summary>
	protected static string Text(GenericTier t, string field) { return ((TextMesh)t.GetType().GetField(field).GetValue(t)).text; }

	// ---- the store as a list of rows (guiScrollList) under tabs (BPestana) ----

	protected guiScrollList list;
	protected BPestana tab1, tab2;
	protected GameObject lista1, lista2;

	// A row of a tab's list, with its collider, parts and popups.
	protected T ListRow<T>(GameObject lista, float y) where T : ButtonPU
	{
		GameObject go = Place(typeof(T).Name + "Row", null, lista);
		go.transform.localPosition = new Vector3(0, y, 0);
		// At size 4×0.9, rows placed at y 0 and -1.5 span -0.45 to 0.45 and -1.95 to -1.05, so
		// they do not overlap.
		Add<BoxCollider>(go).size = new Vector3(4, 0.9f, 1);
		return Wire(Add<T>(go));
	}

	protected BPestana Tab(GameObject root, float x, GameObject lista)
	{
		GameObject go = Box("tab" + x, root, x, 4.5f);
		Add<MeshRenderer>(go);
		BPestana p = Add<BPestana>(go);
		p.mLista = lista.transform;
		return p;
	}

	// The list store, closed (its root inactive); rows are added to lista1/lista2 before Open.
	protected GameObject ListScene(int coinsHeld)
	{
		Global(coinsHeld);
		GameObject root = Place("storeCam", "storeCam");
		root.SetActive(false);
		cam = Cam(root);
		// A bare Window owns the popups in this layout, and both popups start inactive.
		Popups(root, Add<Window>(root), Cam(Place("cam2d", null, root)));
		sure.SetActive(false);
		coins.SetActive(false);

		GameObject holder = Place("listas", null, root);
		// The holder at y 53.13224 and the lists at local y -50.13224 put both lists at world y 3.
		// Local x 200 places them off to the side until a tab brings one to x 0.
		holder.transform.position = new Vector3(0, 53.13224f, 0);
		// A 20×20 collider at z 12 lies behind the rows.
		Box("scrollBack", holder, 0, 0, 12).GetComponent<BoxCollider>().size = new Vector3(20, 20, 1);
		lista1 = Place("lista1", null, holder);
		lista2 = Place("lista2", null, holder);
		lista1.transform.localPosition = lista2.transform.localPosition = new Vector3(200, -50.13224f, 0);
		// Only lista1 carries resetListaPos, and the back test checks that lista1 returns to its
		// starting position.
		Add<resetListaPos>(lista1);
		tab1 = Tab(root, -5, lista1);
		tab2 = Tab(root, -2, lista2);
		// activeP starts on the first tab.
		Add<activeP>(Place("activeP", null, root)).activePest = tab1.transform;
		GameObject st = Place("scrollTouch", "scrollT", root);
		list = Add<guiScrollList>(st);
		list.storeCam = cam;
		list.barra = Place("barra", null, st);
		list.barraMat = Add<MeshRenderer>(list.barra);
		return root;
	}

	/// <summary>
	/// Ten frames after activation, the list has taken its opening layout.
	/// </summary>
	protected void OpenList(GameObject root) { root.SetActive(true); Host.Frames(10); }
}

public class StoreTests : StoreStage
{
	[Fact]
	public void AnUpgradeInTheStoreIsLeftOnNoThenBoughtOnYesSpendingCoinsRaisingItsLevelAndSaving()
	{
		StoreScene(1000);
		Open();
		AgilityStore row = Row<AgilityStore>();
		// Prices are zero-padded to five digits.
		Assert.Equal("00200", Text(row, "mTextMoney"));
		Assert.Equal("BUY AGILITY", Text(row, "mTitle"));
		TapAt(row.transform.GetChild(0).gameObject);
		Assert.True(sure.activeSelf);
		TapAt(no);
		Assert.False(sure.activeSelf);
		Assert.Equal(1000, score.totalCoins);
		// After No, nothing has been saved to PlayerPrefs.
		Assert.False(PlayerPrefs.HasKey("totalCoinsUNL"));
		Assert.Equal(0, score.numAgility);
		sure.transform.localScale = Vector3.one; // as the popup's animation does
		TapAt(row.transform.GetChild(0).gameObject);
		TapAt(yes);
		// 1000 minus the 200 price leaves 800; the next level is priced at 00300.
		Assert.Equal(800, score.totalCoins);
		Assert.Equal(1, score.numAgility);
		Assert.Equal(800, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal(1, PlayerPrefs.GetInt("numAgility"));
		Assert.False(sure.activeSelf);
		Assert.Equal("00300", Text(row, "mTextMoney"));
		Assert.True(row.level1.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TooFewCoinsOpensTheCoinsPopupWhoseMoreButtonShowsTheCoinsPage()
	{
		StoreScene(100);
		Open();
		// 100 coins are too few for the ghost tier, so the no-coins popup opens in place of the
		// confirm popup.
		TapAt(Row<GhostStore>().transform.GetChild(0).gameObject);
		Assert.False(sure.activeSelf);
		Assert.True(coins.activeSelf);
		Assert.Equal("You don't have enough coins", coins.transform.Find("text1").GetComponent<TextMesh>().text);
		// Ten frames pass before More is tapped, and More then switches to the coins window.
		Host.Frames(10);
		TapAt(more);
		Assert.False(coins.activeSelf);
		Assert.True(store.win02.activeSelf);
		Assert.False(store.win01.activeSelf);
		Assert.Equal(100, score.totalCoins);
		Assert.Equal(0, score.numFantasma);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AMaxedUpgradeShowsNoPriceAndATapOpensNoPopup()
	{
		StoreScene(5000);
		// At numBebidaPU 5 the health row is maxed: its price shows 00000, level5 is shown, and a
		// tap opens no popup.
		score.numBebidaPU = 5;
		Open();
		HealthStore row = Row<HealthStore>();
		Assert.Equal("00000", Text(row, "mTextMoney"));
		Assert.True(row.level5.activeSelf);
		TapAt(row.transform.GetChild(0).gameObject);
		Assert.False(sure.activeSelf);
		Assert.False(coins.activeSelf);
		Assert.Equal(1, powerUps.shouldActive);
		Assert.Equal(5000, score.totalCoins);
	}

	[Fact]
	public void AnItemBoughtOneByOneRaisesItsCountAtItsOwnPrice()
	{
		StoreScene(1500);
		// The Boost02Single row shows single03Cost as its price: 1500 minus 700 leaves 800, and
		// the two-digit count goes from 00 to 01.
		score.single03Cost = 700;
		Open();
		Boost02SingleStore row = Row<Boost02SingleStore>();
		Assert.Equal("00700", Text(row, "mTextMoney"));
		Assert.Equal("00", Text(row, "haveText"));
		TapAt(row.transform.GetChild(0).gameObject);
		TapAt(yes);
		Assert.Equal(800, score.totalCoins);
		Assert.Equal(1, PlayerPrefs.GetInt("numBoost02PU"));
		Assert.Equal("01", Text(row, "haveText"));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void DraggingTheListScrollsItWithoutBuying()
	{
		StoreScene(1000);
		Open();
		MagnetStore row = Row<MagnetStore>();
		float y = row.transform.position.y;
		Vector2 at = Host.ScreenPoint(cam, row.transform.position);
		Device.Touch(TouchPhase.Began, at);
		Host.Frame();
		// A 120-pixel upward drag moves the row more than a world unit up and opens no popup.
		Device.Touch(TouchPhase.Moved, at + new Vector2(0, 120));
		Host.Frame();
		Device.Touch(TouchPhase.Ended, at + new Vector2(0, 120));
		Host.Frames(3);
		Assert.True(row.transform.position.y > y + 1);
		Assert.False(sure.activeSelf);
		Assert.Equal(1000, score.totalCoins);
	}

	[Fact]
	public void TabsAndTheCoinsCounterSwitchWindowsAndBackClosesTheStoreGivingBackTheOtherCameras()
	{
		StoreScene(1000);
		// Opening the store disables this other camera, and back enables it again.
		Camera game = Add<Camera>(Place("game"));
		Open();
		Assert.False(game.enabled);
		Assert.True(store.win01.activeSelf);
		Assert.False(store.win02.activeSelf);
		TapAt(win02Col);
		Assert.True(store.win02.activeSelf);
		Assert.False(store.win01.activeSelf);
		TapAt(win01Col);
		Assert.True(store.win01.activeSelf);
		TapAt(coinsCol);
		Assert.True(store.win02.activeSelf);
		TapAt(backCol);
		Assert.False(cam.enabled);
		Assert.True(game.enabled);
		Assert.False(store.storeChild.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheWorldMenusMoreCoinsOpensTheStoreOnItsCoinsPage()
	{
		StoreScene(0);
		GameObject holder = Place("worlds");
		holder.SetActive(false);
		GameObject popup = Place("menuCoinsSelectMund", null, holder);
		Add<Animation>(popup);
		menuCoinsSelectMund m = Add<menuCoinsSelectMund>(popup);
		m.cam2d = Add<Camera>(Place("worldCam"));
		m.cam2d.orthographic = true;
		m.mFocus = Add<selectMundoUNL>(holder);
		m.mFocus.focus = 1;
		m.moreCollider = Box("more", popup, 0, -3, 5).collider;
		m.noCollider = Box("no", popup, 4, -3, 5).collider;
		// Unparenting lifts the popup out of its inactive holder while mFocus stays on that
		// holder.
		popup.transform.parent = null;
		Host.Frames(2);
		m.moreCoins();
		Device.Touch(TouchPhase.Ended, Host.ScreenPoint(cam, m.moreCollider.transform.position));
		Host.Run(1);
		Assert.True(cam.enabled);
		Assert.True(store.win02.activeSelf);
		Assert.False(store.win01.activeSelf);
		// More opens the store on its coins page, resets focus from 1 to 0 and hides the popup.
		Assert.Equal(0, m.mFocus.focus);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void TheListStoreOpensOnItsFirstTabAndATabTapShowsItsOwnList()
	{
		GameObject root = ListScene(0);
		// lista2 is moved off its y; tapping its tab brings it back to -50.13224 at world x 0,
		// while lista1 moves aside to x 200.
		lista2.transform.localPosition = new Vector3(200, -47, 0);
		OpenList(root);
		Assert.Equal(0, lista1.transform.position.x, 3);
		Assert.Equal(200, lista2.transform.position.x, 3);
		TapAt(tab2.gameObject);
		Assert.Equal(200, lista1.transform.position.x, 3);
		Assert.Equal(0, lista2.transform.position.x, 3);
		Assert.Equal(tab2.transform, ((activeP)Object.FindObjectOfType(typeof(activeP))).activePest);
		Assert.Equal(-50.13224f, lista2.transform.localPosition.y, 3);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void BackGivesTheOtherCamerasBackClosesTheStoreAndTheListReturnsToItsPlace()
	{
		GameObject root = ListScene(0);
		GameObject back = Box("back", root, 5, 4.5f);
		Add<AudioSource>(back);
		Add<BBack>(back);
		Camera game = Add<Camera>(Place("game"));
		game.enabled = false;
		// The starting position is recorded while the root is inactive; opening moves the list,
		// and back must return it here.
		Vector3 first = lista1.transform.position;
		OpenList(root);
		Assert.NotEqual(first, lista1.transform.position);
		TapAt(back);
		Assert.True(game.enabled);
		Assert.False(cam.enabled);
		Assert.False(lista1.activeInHierarchy);
		Assert.Equal(first, lista1.transform.position);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AnUpgradeRowThenAnItemRowAreBoughtThroughTheSureMenu()
	{
		GameObject root = ListScene(2000);
		BMagnet magnet = ListRow<BMagnet>(lista1, 0);
		BEscudo shield = ListRow<BEscudo>(lista1, -1.5f);
		OpenList(root);
		// 2000 minus 200 for the magnet leaves 1800, focus is back at 0, and the magnet's price
		// rises to 00300.
		Assert.Equal("00200", magnet.mTextMoney.text);
		TapAt(magnet.gameObject);
		Assert.True(sure.activeSelf);
		TapAt(yes);
		Assert.Equal(1800, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal(1, PlayerPrefs.GetInt("numImanPU"));
		Assert.Equal(0, list.focus);
		Assert.Equal("00300", magnet.mTextMoney.text);
		Assert.True(magnet.level1.activeSelf);
		Assert.Equal("UPGRADE THE MAGNET\nAttracts shoes&coins near you", magnet.mText.text);
		sure.transform.localScale = Vector3.one; // as the popup's animation does
		// The shield costs 01000, so 1800 minus 1000 leaves 800.
		Assert.Equal("01000", shield.mTextMoney.text);
		TapAt(shield.gameObject);
		TapAt(yes);
		Assert.Equal(800, score.totalCoins);
		Assert.Equal(1, PlayerPrefs.GetInt("numEscudoPU"));
		Assert.Equal("01", shield.haveText.text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AMaxedRowOpensNothingAndNoOrTooFewCoinsChangeNothing()
	{
		GameObject root = ListScene(100);
		// numTurboPU 5 maxes the BBoost row, so its price shows 00000 and a tap opens nothing.
		score.numTurboPU = 5;
		BBoost boost = ListRow<BBoost>(lista1, 0);
		BAgility agility = ListRow<BAgility>(lista1, -1.5f);
		OpenList(root);
		Assert.Equal("00000", boost.mTextMoney.text);
		Assert.Equal("PURCHASE THE AGILITY\nMove faster from side to side", agility.mText.text);
		TapAt(boost.gameObject);
		Assert.False(sure.activeSelf);
		Assert.Equal(0, list.focus);
		// 100 coins are too few for agility, so the no-coins popup opens; closing it changes no
		// coins or levels.
		TapAt(agility.gameObject);
		Assert.True(coins.activeSelf);
		Host.Frames(10);
		TapAt(coins.transform.Find("no").gameObject);
		Assert.False(coins.activeSelf);
		Assert.Equal(0, list.focus);
		Assert.Equal(100, score.totalCoins);
		Assert.Equal(0, score.numAgility);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ADragOverTheListBuysNothing()
	{
		GameObject root = ListScene(1000);
		BBebida drink = ListRow<BBebida>(lista1, 0);
		OpenList(root);
		Assert.Equal("PURCHASE THE HEALTH\nForget collect shoes for 5s", drink.mText.text);
		Vector2 at = Host.ScreenPoint(cam, drink.transform.position);
		// A 60-pixel mouse drag over the row opens no popup.
		Device.MouseDown(0, at);
		Host.Frame();
		Device.mousePosition = at + new Vector2(0, 60);
		Host.Frame();
		Device.MouseUp(0, at + new Vector2(0, 60));
		Host.Frames(3);
		Assert.False(sure.activeSelf);
		Assert.Equal(0, list.focus);
	}

	[Fact]
	public void UnlockingTheStoryCosts4000AndHidesTheButton()
	{
		// 3999 is one coin short of the 4000 unlock price, so the no-coins popup opens first.
		GameObject root = ListScene(3999);
		BUnlockHistory unlock = ListRow<BUnlockHistory>(lista1, 0);
		OpenList(root);
		TapAt(unlock.gameObject);
		Assert.False(sure.activeSelf);
		Assert.True(coins.activeSelf);
		Host.Frames(10);
		TapAt(coins.transform.Find("no").gameObject);
		score.totalCoins = 4500;
		TapAt(unlock.gameObject);
		TapAt(yes);
		// 4500 minus 4000 leaves 500, the "history" key is saved as 1, and the unlock button is
		// hidden.
		Assert.Equal(500, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal(1, PlayerPrefs.GetInt("history"));
		Assert.False(unlock.gameObject.activeSelf);
		Assert.Empty(Device.errors);
	}

}
