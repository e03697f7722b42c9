/*
 * Builds the store page in code and taps its rows through the orthographic store camera.
 * BillingService.ordered lists the product ids asked for, and grants only follow after
 * SetPaying(true). StoreScene links every row's public fields by reflection and places the rows in
 * purchaseWin, then runs two seconds so they set up. TapRow turns a row's world position into a
 * screen tap and lets three frames pass. Asserts read the saved scores, PlayerPrefs and which
 * marks are shown. The last tests build the free-coins texts and the BPurchase buttons apart from
 * the page.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests : Stage
{
	scoreGlobalUNL global;
	StoreManager store;
	Camera cam;
	/// <summary>
	/// Index 0 stays unused so rows[i] matches tier0i.
	/// </summary>
	GameObject[] rows = new GameObject[10];

	// The store page as its scene holds it: the saved scores, the billing receiver, the store manager, and the
	// purchase window whose ScrollView lists the rows (tier01-04 coins, 05 golden bike, 06-08 packs, 09 restore).
	void StoreScene()
	{
		Global();
		Add<AudioSource>(Place("click", "clickSound"));
		Add<ShopRecv>(Place("shopRecv"));
		store = Add<StoreManager>(Place("store"));
		cam = Add<Camera>(Place("storeCam"));
		cam.orthographic = true;
		cam.orthographicSize = 10;
		cam.transform.position = new Vector3(0, -4, -10);
		GameObject win = Place("purchaseWin");
		// The window stays inactive while it is filled, so its scripts and the rows' only wake at
		// SetActive(true), with every field linked.
		win.SetActive(false);
		purchaseWin w = Add<purchaseWin>(win);
		w.sureMenu = Place("sure", null, win);
		w.coinsMenu = Place("coins", null, win);
		w.mScroll = Add<ScrollView>(Place("scroll", null, win));
		w.mScroll.guiCam = cam;
		// types[0] is null to keep the index equal to the tier number.
		System.Type[] types = { null, typeof(Shop01Coins), typeof(Shop02Coins), typeof(Shop03Coins), typeof(Shop04Coins), typeof(Shop05GoldenBike),
			typeof(Shop06PackPremium), typeof(Shop07PowerPack), typeof(Shop08StarterPack), typeof(Shop00RestoreCoins) };
		for (int i = 1; i < 10; i++)
		{
			rows[i] = Place("tier0" + i, null, win);
			rows[i].transform.localScale = new Vector3(8, 0.8f, 1);
			Add<BoxCollider>(rows[i]);
			// The cast needs all nine row types to derive from GenericTier.
			GenericTier t = (GenericTier)rows[i].AddComponent(types[i]);
			Fill(t, w);
			// A tier field missing on purchaseWin makes GetField return null and this line throw.
			typeof(purchaseWin).GetField("tier0" + i).SetValue(w, rows[i]);
		}
		win.SetActive(true);
		// Two seconds let the window and rows finish their start-up before any tap.
		Host.Run(2);
	}

	// The saved scores, and the game's translator they start.
	void Global()
	{
		GameGlobal.Instance = null;
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
		global = Add<scoreGlobalUNL>(Place("global", "ScoreGlobalUNL"));
	}

	// The row's public fields, as the scene links them (its buy and owned marks hidden).
	void Fill(GenericTier t, Window w)
	{
		foreach (System.Reflection.FieldInfo f in t.GetType().GetFields())
		{
			// Fields of any other type, including Renderer or other components, are left unset.
			if (f.FieldType == typeof(Window)) f.SetValue(t, w);
			if (f.FieldType == typeof(StoreManager)) f.SetValue(t, store);
			if (f.FieldType == typeof(TextMesh)) f.SetValue(t, Add<TextMesh>(Place(f.Name, null, t.gameObject)));
			// Each GameObject field gets an inactive child named after the field, so marks such as
			// buyObject and haveObject start hidden and can be found by name.
			if (f.FieldType == typeof(GameObject)) { f.SetValue(t, Place(f.Name, null, t.gameObject)); ((GameObject)f.GetValue(t)).SetActive(false); }
		}
	}

	void TapRow(int i)
	{
		Host.Tap(Host.ScreenPoint(cam, rows[i].transform.position));
		// Three frames let the click and the order's result go through.
		Host.Frames(3);
	}

	[Fact]
	public void PaidCoinsRowGrantsAndSavesTheCoins()
	{
		StoreScene();
		BillingService.SetPaying(true);
		// Row 2 grants 20000 coins, saves them under totalCoinsUNL and shows the amount on the
		// row; openOrders is left empty.
		TapRow(2);
		Assert.Equal(20000, global.totalCoins);
		Assert.Equal(20000, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal("20000 COINS", rows[2].GetComponentInChildren<TextMesh>().text);
		Assert.Empty(AndroidMM.openOrders);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void UnpaidOrdersGrantNothing()
	{
		StoreScene();
		// All nine rows with paying off: eight orders, 1001 to 1008 in row order, since the
		// restore row orders nothing.
		for (int i = 1; i < 10; i++) TapRow(i);
		Assert.Equal(new[] { "1001", "1002", "1003", "1004", "1005", "1006", "1007", "1008" }, BillingService.ordered);
		Assert.Equal(0, global.totalCoins);
		// doubleCoin starts at 1 and stays there.
		Assert.Equal(1, global.doubleCoin);
		Assert.Equal(0, global.packPremium + global.packPower + global.packStarter + global.isInApp);
		Assert.False(PlayerPrefs.HasKey("totalCoinsUNL"));
		// shouldActive is back at 1 after the unpaid orders.
		Assert.Equal(1, ((purchaseWin)Object.FindObjectOfType(typeof(purchaseWin))).shouldActive);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EachRowGrantsItsProduct()
	{
		StoreScene();
		BillingService.SetPaying(true);
		foreach (int i in new[] { 1, 3, 4 }) TapRow(i);
		// Rows 1, 3 and 4 grant 5000, 60000 and 100000.
		Assert.Equal(5000 + 60000 + 100000, global.totalCoins);
		Assert.True(rows[5].transform.Find("buyObject").gameObject.activeSelf);
		TapRow(5);
		Assert.Equal(2, global.doubleCoin);
		Assert.Equal(1, global.bike05);
		Assert.True(rows[5].transform.Find("haveObject").gameObject.activeSelf);
		Assert.False(rows[5].transform.Find("buyObject").gameObject.activeSelf);
		TapRow(6);
		Assert.Equal(2, global.packPremium);
		// The product of the four flags is 1 only if each is 1.
		Assert.Equal(1, global.character02 * global.character03 * global.bike02 * global.bike06);
		TapRow(7);
		Assert.Equal(2, global.packPower);
		Assert.Equal(10, global.numBoost01PU);
		TapRow(8);
		Assert.Equal(2, global.packStarter);
		Assert.Equal(12, global.numextraLifePU);
		// 167000 saved: 165000 from rows 1, 3 and 4, and 2000 from rows 5 to 8.
		Assert.Equal(165000 + 2000, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.Equal(1, PlayerPrefs.GetInt("custom02"));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void OwnedProductsAreNotOrderedAgainAndRestoreGivesThemBack()
	{
		StoreScene();
		BillingService.SetPaying(true);
		TapRow(5);
		// Tapped a second time, the owned row orders nothing.
		TapRow(5);
		Assert.Equal(new[] { "1005" }, BillingService.ordered);

		// a new install: nothing saved; restore hands back what was bought once for all, not the coins
		Restart();
		PlayerPrefs.DeleteAll();
		StoreScene();
		Assert.Equal(1, global.doubleCoin);
		// Row 9 brings back doubleCoin 2 and saves bike05, but gives no coins.
		TapRow(9);
		Assert.Equal(2, global.doubleCoin);
		Assert.Equal(1, PlayerPrefs.GetInt("bike05"));
		Assert.Equal(0, global.totalCoins);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ATapWhileAPurchaseIsOpenOrdersNothing()
	{
		StoreScene();
		((purchaseWin)Object.FindObjectOfType(typeof(purchaseWin))).shouldActive = 0;
		// shouldActive 0 marks a purchase as open; the click coroutine is then run directly and
		// orders nothing.
		StartRowClick(1);
		Assert.Empty(BillingService.ordered);
	}

	void StartRowClick(int i)
	{
		GenericTier t = rows[i].GetComponent<GenericTier>();
		// doClick runs as a coroutine on the row's GenericTier and gets two frames.
		t.StartCoroutine(t.doClick());
		Host.Frames(2);
	}

	[Fact]
	public void FreeCoinsRowShowsItsTitleAndOnlyClicks()
	{
		StoreScene();
		GameObject row = Place("free");
		Shop00FreeCoinsStore free = Add<Shop00FreeCoinsStore>(row);
		// The row's window is the scene's purchaseWin, found after StoreScene.
		free.guiscroll = (Window)Object.FindObjectOfType(typeof(purchaseWin));
		free.mTitle = Add<TextMesh>(Place("title", null, row));
		Host.Frames(3);
		free.StartCoroutine(free.doClick());
		Host.Frame();
		Assert.Equal("FREE COINS", free.mTitle.text);
		Assert.True(GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().isPlaying);
		Assert.Empty(BillingService.ordered);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void FreeCoinsTextIsInThePlayersLanguage()
	{
		Global();
		freeCText t = Add<freeCText>(Place("freeC"));
		t.text1 = Add<TextMesh>(Place("t1"));
		t.text2 = Add<TextMesh>(Place("t2"));
		t.text3 = Add<TextMesh>(Place("t3"));
		t.text4 = Add<TextMesh>(Place("t4"));
		// Spanish is set before the first frame, so the texts are filled in Spanish when it runs;
		// text2 comes out as one space.
		Device.systemLanguage = SystemLanguage.Spanish;
		Host.Frame();
		Assert.Equal("MONEDAS GRATIS", t.text1.text);
		Assert.Equal("Monedas de valor doble", t.text3.text);
		Assert.Equal(" ", t.text2.text);
		Assert.Empty(Device.errors);
	}

	static guiScrollList ScrollList()
	{
		GameObject go = Place("scrollT", "scrollT");
		// Inactive until barra is set and the list disabled, so at SetActive(true) its Awake runs
		// but Start and Update never do.
		go.SetActive(false);
		guiScrollList list = Add<guiScrollList>(go);
		list.barra = Place("barra");
		list.enabled = false;	// only its focus is read: the tabs and lists it sets up are not placed
		go.SetActive(true);
		return list;
	}

	// BPurchase buttons of the store list (guiScrollList hands them the tap with its focus taken).
	[Fact]
	public void PurchaseButtonWaitsForTheProductsThenShowsTheFailMenuWithoutNativeBilling()
	{
		Global();
		guiScrollList list = ScrollList();
		GetProduct products = Add<GetProduct>(Place("getProduct"));
		BPurchase03 b = Add<BPurchase03>(Place("BPurchase03"));
		b.storeListener = products;
		b.failMenu = Place("fail");
		b.failMenu.SetActive(false);
		Host.Frame();
		// One frame in, GetProduct is still waiting for the products.
		Assert.True(products.waiting);
		list.focus = 1;
		// A click while waiting takes the list's focus from 1 to 0 and opens no fail menu.
		b.clickMePU();
		Assert.Equal(0, list.focus);
		Assert.False(b.failMenu.activeSelf);

		Host.Frames(2);
		Assert.False(products.waiting);
		// Once the wait is over, a click opens failMenu.
		b.clickMePU();
		Assert.True(b.failMenu.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void GoldenBikeButtonShowsItIsOwned()
	{
		Global();
		ScrollList();
		BPurchase02 b = Add<BPurchase02>(Place("BPurchase02"));
		b.storeListener = Add<GetProduct>(Place("getProduct"));
		b.failMenu = Place("fail");
		b.failMenu.SetActive(false);
		b.textPrice = Add<MeshRenderer>(Place("price"));
		b.buttonR = Add<MeshRenderer>(Place("button"));
		b.okeyR = Add<MeshRenderer>(Place("okey"));
		// Three frames: not owned yet, so the buy button shows and okeyR is hidden.
		Host.Frames(3);
		Assert.True(b.buttonR.enabled);
		Assert.False(b.okeyR.enabled);
		// doubleCoin 2 is the owned value the golden bike row also sets; after a frame and a
		// click, the button and price hide and okeyR shows.
		global.doubleCoin = 2;
		Host.Frame();
		b.clickMePU();
		Assert.False(b.buttonR.enabled || b.textPrice.enabled);
		Assert.True(b.okeyR.enabled);
		Assert.False(b.failMenu.activeSelf);
		Assert.Empty(Device.errors);
	}
}
