using UnityEngine;
using Xunit;

// The main menu, the endless menu, the exit popup, and the music and sounds around them.
public class MenuTests : Stage
{
	const string StoryPack = "http://cdn.melvifen.com/abyescape/HistoriaV03b-android.unity3d";

	// A GUITexture button of 100x50 pixels at a viewport point (scale 0, as menu buttons are).
	static GUITexture Btn(string name, float x, float y)
	{
		GameObject go = Place(name);
		GUITexture t = Button(go, x, y);
		go.transform.localScale = Vector3.zero;
		return t;
	}

	static Collider Box(string name, Vector3 at, GameObject parent = null)
	{
		GameObject go = Place(name, null, parent);
		go.transform.position = at;
		return Add<BoxCollider>(go);
	}

	static AudioSource Sound(string name, string tag = null) { return Add<AudioSource>(Place(name, tag)); }

	static scoreGlobalUNL GlobalUnl()
	{
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
		return Add<scoreGlobalUNL>(Place("scoreGlobalUNL", "ScoreGlobalUNL"));
	}

	static ScoreManagerGlobal ScoreManager()
	{
		GameObject go = Place("ScoreManager", "ScoreManager");
		Add<AudioSource>(go).loop = true;
		return Add<ScoreManagerGlobal>(go);
	}

	// The store overlay as its prefab holds it: a camera tagged storeCam with the store, its pages and buttons.
	static storeUnlimited Store()
	{
		Sound("backSound", "backSound");
		GameObject go = Place("storeCamera", "storeCam");
		go.active = false;
		storeUnlimited s = Add<storeUnlimited>(go);
		s.storeCam = Add<Camera>(go);
		s.storeChild = Place("storeChild", null, go);
		s.win01 = Place("win01", null, s.storeChild);
		s.win02 = Place("win02", null, s.storeChild);
		s.initAnim = Add<Animation>(Place("initAnim", null, s.storeChild));
		Vector3 far = new Vector3(500, 500, 500);
		s.backCollider = Box("back", far); s.win01Collider = Box("w1", far); s.win02Collider = Box("w2", far); s.coinsCollider = Box("coins", far);
		go.active = true;
		return s;
	}

	// ---- the main menu ----

	Principalmanager menu;
	Camera cam2d;

	Principalmanager MainMenu(bool withStore = true)
	{
		ScoreManager();
		GlobalUnl();
		if (withStore) Store();
		Sound("clickSound", "clickSound");
		GameObject gui = Place("GUICamera", "GUICam");
		cam2d = Add<Camera>(gui);
		cam2d.orthographic = true;
		Place("zapatilla", "Zapatilla");
		menu = Add<Principalmanager>(Place("Principal"));
		menu.gameCenterWindowGO = Place("gameCenter");
		menu.failColony = Place("failColony");
		menu.storyModeButton = Btn("story", 0.5f, 0.6f);
		menu.unlimitedButton = Btn("unlimited", 0.5f, 0.4f);
		menu.storeButton = Btn("store", 0.8f, 0.2f);
		menu.gcenterButton = Btn("gc", 0.1f, 0.1f);
		menu.bulkyButton = Btn("bulky", 0.3f, 0.1f);
		menu.openFButton = Btn("openF", 0.5f, 0.1f);
		menu.freeCoins = Btn("free", 0.7f, 0.1f);
		menu.faceBook = Btn("face", 0.1f, 0.9f);
		menu.twitter = Btn("twitter", 0.9f, 0.9f);
		Vector3 far = new Vector3(500, 500, 500);
		menu.abyCollider = Box("aby", far); menu.moteroCollider = Box("motero", far); menu.cazadorCollider = Box("cazador", far);
		menu.downloadMenu = Place("downloadMenu");
		menu.clickSound = Sound("menuClick");
		Host.Frames(10);
		return menu;
	}

	static scoreGlobalUNL Unl() { return (scoreGlobalUNL)GameObject.FindWithTag("ScoreGlobalUNL").GetComponent(typeof(scoreGlobalUNL)); }

	static void CacheStoryPack()
	{
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-content");
		System.IO.Directory.CreateDirectory(dir);
		System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "HistoriaV03b-android.unity3d"), "pack");
		Device.contentFolder = dir;
		WWW www = WWW.LoadFromCacheOrDownload(StoryPack, 1);
		while (!www.isDone) { }
	}

	[Fact]
	public void StoryButtonWithTheStoryBoughtAndDownloadedOpensTheWorldSelection()
	{
		CacheStoryPack();
		MainMenu();
		Unl().history = 1;
		Host.Tap(ScreenAt(0.5f, 0.6f));
		Assert.Empty(Device.levelsAsked);
		Host.Run(1.1f);
		Assert.Equal(new[] { "Sel_FaseMundo_zenbetra" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoryButtonWithoutThePackShowsTheDownloadPrompt()
	{
		MainMenu();
		Unl().history = 1;
		menuDownloadPrin prompt = Add<menuDownloadPrin>(menu.downloadMenu);
		Animation pop = Add<Animation>(menu.downloadMenu);
		prompt.cam2d = cam2d;
		menu.downloadMenu.SetActiveRecursively(false);
		Host.Tap(ScreenAt(0.5f, 0.6f));
		Host.Run(1.2f);
		Assert.Empty(Device.levelsAsked);
		Assert.Equal(10, menu.focus);
		Assert.True(menu.downloadMenu.activeSelf);
		Assert.True(pop.IsPlaying("principalPOP"));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoryButtonBeforeBuyingTheStoryOpensTheStoreOnItsStoryPageEachTime()
	{
		MainMenu();
		storeUnlimited store = (storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited));
		for (int time = 0; time < 2; time++)
		{
			Host.Tap(ScreenAt(0.5f, 0.6f));
			Host.Run(1.5f);
			Assert.True(store.storeCam.enabled);
			Assert.False(cam2d.enabled);
			Assert.True(store.win01.activeSelf && !store.win02.activeSelf);
			Device.KeyUp(KeyCode.Escape);
			Host.Frames(3);
			Assert.False(store.storeCam.enabled);
			Assert.True(cam2d.enabled);
		}
		store.win02Change();
		store.goToHistory();
		Assert.True(store.win01.activeSelf && !store.win02.activeSelf);
		Assert.Empty(Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoreButtonOpensTheStoreOverTheMenuAgainAfterClosing()
	{
		MainMenu();
		Camera storeCam = GameObject.FindWithTag("storeCam").camera;
		for (int time = 0; time < 2; time++)
		{
			Host.Tap(ScreenAt(0.8f, 0.2f));
			Host.Frames(8);
			Assert.True(storeCam.enabled);
			Assert.False(cam2d.enabled);
			storeCam.enabled = false;
			cam2d.enabled = true;
			Host.Frames(3);
		}
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void UnlimitedButtonOpensTheEndlessWorlds()
	{
		MainMenu(false);
		Host.Tap(ScreenAt(0.5f, 0.4f));
		Host.Run(1.1f);
		Assert.Equal(new[] { "selectMundoUNL" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void MainMenuStartsTheMenuMusicOnceAndQuitsOnBack()
	{
		MainMenu();
		ScoreManagerGlobal sm = (ScoreManagerGlobal)GameObject.FindWithTag("ScoreManager").GetComponent(typeof(ScoreManagerGlobal));
		AudioSource music = sm.GetComponent<AudioSource>();
		Assert.True(sm.isSoundMusic && music.isPlaying);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Assert.Equal(new[] { "http://twitter.com/#!/Melvifen" }, Device.openedUrls);
		Host.Tap(ScreenAt(0.05f, 0.5f));
		Assert.Empty(Device.levelsAsked);
		Assert.False(Device.quitAsked);
		Device.KeyDown(KeyCode.Escape);
		Host.Frame();
		Assert.True(Device.quitAsked);
		Assert.Empty(Device.errors);
	}
}
