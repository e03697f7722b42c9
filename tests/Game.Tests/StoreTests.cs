using UnityEngine;
using Xunit;

// The store overlay of the unlimited mode: its two windows (power-ups, coins) listing tiers in a ScrollView,
// and the confirm (menuSure) and no-coins (menuCoins) popups over them.
public class StoreTests : Stage
{
	protected scoreGlobalUNL score;
	protected Camera cam;
	protected storeUnlimited store;
	protected powerUpsWin powerUps;
	protected purchaseWin coinsWin;
	protected GameObject sure, coins;
	protected GameObject yes, no, more, backCol, win01Col, win02Col, coinsCol;

	// An object holding a box collider at a point of the store camera's view.
	protected static GameObject Box(string name, GameObject parent, float x, float y, float z = 10)
	{
		GameObject go = Place(name, null, parent);
		go.transform.position = new Vector3(x, y, z);
		Add<BoxCollider>(go);
		return go;
	}

	protected void TapAt(GameObject go) { Host.Tap(Host.ScreenPoint(cam, go.transform.position)); Host.Frames(3); }

	protected void Global(int coinsHeld)
	{
		GameGlobal.Instance = null;
		Add<Translate>(Place("GameGlobal", "GameGlobal"));
		score = Add<scoreGlobalUNL>(Place("ScoreGlobalUNL", "ScoreGlobalUNL"));
		score.totalCoins = coinsHeld;
		Add<AudioSource>(Place("click", "clickSound"));
		Add<AudioSource>(Place("back", "backSound"));
	}

	// A tier of a window, with its texts, level marks and a collider to tap.
	protected T Tier<T>(GameObject win, Window owner) where T : GenericTier
	{
		GameObject go = Place(typeof(T).Name, null, win);
		Box("hit", go, 0, 0).GetComponent<BoxCollider>().size = new Vector3(4, 0.9f, 1);
		T t = Add<T>(go);
		foreach (string f in new[] { "mText", "mTitle", "mTextMoney", "haveText" })
			if (typeof(T).GetField(f) != null) typeof(T).GetField(f).SetValue(t, Add<TextMesh>(Place(f, null, go)));
		for (int i = 1; i <= 5; i++)
			if (typeof(T).GetField("level" + i) != null) typeof(T).GetField("level" + i).SetValue(t, Place("level" + i, null, go));
		typeof(T).GetField("sureMenu").SetValue(t, sure);
		typeof(T).GetField("coinsMenu").SetValue(t, coins);
		typeof(T).GetField("guiscroll").SetValue(t, owner);
		return t;
	}

	protected GameObject Plain(GameObject win) { GameObject go = Place("tier", null, win); Add<GenericTier>(go); return go; }

	// The store as its scene holds it, closed; the camera opens it.
	protected void StoreScene(int coinsHeld)
	{
		Global(coinsHeld);
		GameObject root = Place("storeCam", "storeCam");
		root.SetActive(false);
		cam = Add<Camera>(root);
		cam.orthographic = true;
		store = Add<storeUnlimited>(root);
		store.storeCam = cam;
		GameObject child = store.storeChild = Place("storeChild", null, root);
		store.initAnim = Add<Animation>(Place("init", null, child));
		store.win01Collider = (win01Col = Box("tabPowerUps", root, -5, 4.5f)).collider;
		store.win02Collider = (win02Col = Box("tabCoins", root, -2, 4.5f)).collider;
		store.coinsCollider = (coinsCol = Box("coinsCounter", root, 2, 4.5f)).collider;
		store.backCollider = (backCol = Box("back", root, 5, 4.5f)).collider;

		Camera cam2d = Add<Camera>(Place("cam2d", null, root));
		cam2d.orthographic = true;
		cam2d.enabled = false;
		GameObject win01 = store.win01 = Place("win01", null, child);
		GameObject win02 = store.win02 = Place("win02", null, child);
		powerUps = Add<powerUpsWin>(win01);
		coinsWin = Add<purchaseWin>(win02);

		sure = Place("menuSure", null, root);
		Add<Animation>(sure);
		menuSure ms = Add<menuSure>(sure);
		ms.cam2d = cam2d;
		ms.guiScroll = powerUps;
		ms.sound = Add<AudioSource>(sure);
		ms.yesCollider = (yes = Box("yes", sure, -3, 0, 5)).collider;
		ms.noCollider = (no = Box("no", sure, 3, 0, 5)).collider;
		coins = Place("menuCoins", null, root);
		Add<Animation>(coins);
		menuCoins mc = Add<menuCoins>(coins);
		mc.cam2d = cam2d;
		mc.guiScroll = powerUps;
		mc.moreCollider = (more = Box("more", coins, -3, 0, 5)).collider;
		mc.noCollider = Box("no", coins, 3, 0, 5).collider;
		Add<moreCoinsText>(Place("text", null, coins)).text1 = Add<TextMesh>(Place("text1", null, coins));

		powerUps.sureMenu = coinsWin.sureMenu = sure;
		powerUps.coinsMenu = coinsWin.coinsMenu = coins;
		powerUps.mScroll = Add<ScrollView>(Place("scroll", null, win01));
		powerUps.mScroll.guiCam = cam;
		powerUps.mScroll.transform.position = new Vector3(0, 3, 0);
		powerUps.tier00_1 = Tier<AgilityStore>(win01, powerUps).gameObject;
		powerUps.tier01 = Tier<BoostStore>(win01, powerUps).gameObject;
		powerUps.tier02 = Tier<GhostStore>(win01, powerUps).gameObject;
		powerUps.tier03 = Tier<HealthStore>(win01, powerUps).gameObject;
		powerUps.tier04 = Tier<MagnetStore>(win01, powerUps).gameObject;
		powerUps.tier05 = Tier<ExtraLifeStore>(win01, powerUps).gameObject;
		powerUps.tier00_2 = Tier<Boost01SingleStore>(win01, powerUps).gameObject;
		powerUps.tier07 = Tier<Boost02SingleStore>(win01, powerUps).gameObject;
		powerUps.tier08 = Plain(win01);
		coinsWin.mScroll = Add<ScrollView>(Place("scroll", null, win02));
		coinsWin.mScroll.guiCam = cam;
		foreach (string f in new[] { "tier01", "tier02", "tier03", "tier04", "tier05", "tier06", "tier07", "tier08", "tier09" })
			typeof(purchaseWin).GetField(f).SetValue(coinsWin, Plain(win02));
		root.SetActive(true);
		Host.Frames(2);
	}

	protected void Open() { cam.enabled = true; Host.Run(1.5f); }

	protected T Row<T>() where T : GenericTier { return Object.FindObjectOfType(typeof(T)) as T; }
	protected static string Text(GenericTier t, string field) { return ((TextMesh)t.GetType().GetField(field).GetValue(t)).text; }

	[Fact]
	public void BuyingAnUpgradeInTheStoreSpendsCoinsRaisesItsLevelAndSaves()
	{
		StoreScene(1000);
		Open();
		AgilityStore row = Row<AgilityStore>();
		Assert.Equal("00200", Text(row, "mTextMoney"));
		Assert.Equal("BUY AGILITY", Text(row, "mTitle"));
		TapAt(row.transform.GetChild(0).gameObject);
		Assert.True(sure.activeSelf);
		TapAt(yes);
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
	public void SayingNoLeavesCoinsLevelAndSavesAsTheyWere()
	{
		StoreScene(1000);
		Open();
		BoostStore row = Row<BoostStore>();
		TapAt(row.transform.GetChild(0).gameObject);
		TapAt(no);
		Assert.Equal(1000, score.totalCoins);
		Assert.Equal(0, score.numTurboPU);
		Assert.False(PlayerPrefs.HasKey("totalCoinsUNL"));
		Assert.False(sure.activeSelf);
		Assert.Equal(1, powerUps.shouldActive);
		Assert.Equal("00200", Text(row, "mTextMoney"));
	}

	[Fact]
	public void TooFewCoinsOpensTheCoinsPopupWhoseMoreButtonShowsTheCoinsPage()
	{
		StoreScene(100);
		Open();
		TapAt(Row<GhostStore>().transform.GetChild(0).gameObject);
		Assert.False(sure.activeSelf);
		Assert.True(coins.activeSelf);
		Assert.Equal("You don't have enough coins", coins.transform.Find("text1").GetComponent<TextMesh>().text);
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
		Device.Touch(TouchPhase.Moved, at + new Vector2(0, 120));
		Host.Frame();
		Device.Touch(TouchPhase.Ended, at + new Vector2(0, 120));
		Host.Frames(3);
		Assert.True(row.transform.position.y > y + 1);
		Assert.False(sure.activeSelf);
		Assert.Equal(1000, score.totalCoins);
	}

	[Fact]
	public void TabsSwitchWindowsAndBackClosesTheStoreGivingBackTheOtherCameras()
	{
		StoreScene(1000);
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
		TapAt(backCol);
		Assert.False(cam.enabled);
		Assert.True(game.enabled);
		Assert.False(store.storeChild.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheCoinsCounterAndGoToCoinsShowTheCoinsPage()
	{
		StoreScene(1000);
		Open();
		TapAt(coinsCol);
		Assert.True(store.win02.activeSelf);
		store.win01Change();
		store.goToCoins();
		Assert.True(store.win02.activeSelf);
		Assert.False(store.win01.activeSelf);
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
		popup.transform.parent = null;
		Host.Frames(2);
		m.moreCoins();
		Device.Touch(TouchPhase.Ended, Host.ScreenPoint(cam, m.moreCollider.transform.position));
		Host.Run(1);
		Assert.True(cam.enabled);
		Assert.True(store.win02.activeSelf);
		Assert.False(store.win01.activeSelf);
		Assert.Equal(0, m.mFocus.focus);
		Assert.False(popup.activeSelf);
	}
}
