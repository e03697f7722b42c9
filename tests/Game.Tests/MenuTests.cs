/*
 * Drives the story main menu, the endless menu, the exit popup and several sound scripts with
 * scripted taps, key events and elapsed time, then checks cameras, active objects, requested
 * levels and audio state. Each test first builds the scene objects the script under test reads,
 * such as tagged objects, cameras, GUITexture buttons and box colliders, through small builder
 * helpers. It then calls Host to run frames or seconds, and Device to send keys and to record
 * levels asked, URLs opened, quit requests and errors. MainMenu and EndlessMenu store the script
 * they build in the menu and gui fields, and ExitPopup builds on EndlessMenu, so those builders
 * must run before anything that reads those fields. Every test ends by requiring Device.errors to
 * be empty.
 */
using UnityEngine;
using Xunit;

// The main menu, the endless menu, the exit popup, and the music and sounds around them.
public class MenuTests : Stage
{
	const string StoryPack = "https://cdn.downloads.example/abyescape/HistoriaV03b-android.unity3d";

	// A GUITexture button of 100x50 pixels at a viewport point (scale 0, as menu buttons are).
	static GUITexture Btn(string name, float x, float y)
	{
		GameObject go = Place(name);
		GUITexture t = Button(go, x, y);
		// With a zero scale a GUITexture is drawn and hit-tested by its pixel inset alone, so the
		// button's area does not depend on the transform's scale.
		go.transform.localScale = Vector3.zero;
		return t;
	}

	/// <summary>
	/// A BoxCollider on a new object, optionally under a parent; the position is set after
	/// parenting, so at is a world position either way.
	/// </summary>
	static Collider Box(string name, Vector3 at, GameObject parent = null)
	{
		GameObject go = Place(name, null, parent);
		go.transform.position = at;
		return Add<BoxCollider>(go);
	}

	/// <summary>
	/// An AudioSource on a new object, tagged when a tag is given so scripts and tests can find it
	/// with FindWithTag.
	/// </summary>
	static AudioSource Sound(string name, string tag = null) { return Add<AudioSource>(Place(name, tag)); }

	static scoreGlobalUNL GlobalUnl()
	{
		// Places the translator under tag GameGlobal before the saved state under tag
		// ScoreGlobalUNL, which Unl() later finds again by that tag.
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
		return Add<scoreGlobalUNL>(Place("scoreGlobalUNL", "ScoreGlobalUNL"));
	}

	static ScoreManagerGlobal ScoreManager()
	{
		GameObject go = Place("ScoreManager", "ScoreManager");
		// The looping music source sits on the same object as ScoreManagerGlobal; tests read it
		// back with GetComponent<AudioSource>() to see whether it plays.
		Add<AudioSource>(go).loop = true;
		return Add<ScoreManagerGlobal>(go);
	}

	// The store overlay as its prefab holds it: a camera tagged storeCam with the store, its pages and buttons.
	internal static storeUnlimited Store()
	{
		Sound("backSound", "backSound");
		GameObject go = Place("storeCamera", "storeCam");
		// The camera object stays inactive while its fields are wired and is activated only at the
		// end, so the store starts up with storeCam, both windows, the animation and all four
		// colliders already set.
		go.active = false;
		storeUnlimited s = Add<storeUnlimited>(go);
		s.storeCam = Add<Camera>(go);
		s.storeChild = Place("storeChild", null, go);
		s.win01 = Place("win01", null, s.storeChild);
		s.win02 = Place("win02", null, s.storeChild);
		s.initAnim = Add<Animation>(Place("initAnim", null, s.storeChild));
		// The four colliders sit at (500, 500, 500), far from every screen point the tests tap.
		Vector3 far = new Vector3(500, 500, 500);
		s.backCollider = Box("back", far); s.win01Collider = Box("w1", far); s.win02Collider = Box("w2", far); s.coinsCollider = Box("coins", far);
		go.active = true;
		return s;
	}

	// ---- the main menu ----

	Principalmanager menu;
	/// <summary>
	/// Orthographic GUI camera of the main menu; the store tests check that it turns off while the
	/// store is shown and on again when the store closes.
	/// </summary>
	Camera cam2d;

	Principalmanager MainMenu(bool withStore = true)
	{
		// The objects the menu finds by tag are built first (score manager, saved state, optional
		// store, click sound, GUI camera, zapatilla), and only then is Principalmanager added and
		// its fields filled.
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
		// Viewport points the tests tap with ScreenAt: story (0.5, 0.6), unlimited (0.5, 0.4),
		// store (0.8, 0.2); the two social buttons sit in the top corners.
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
		// Ten frames let the menu finish its start-up, including starting the music, before any
		// test taps.
		Host.Frames(10);
		return menu;
	}

	/// <summary>
	/// Looks the saved state up by tag on every call, so it only works after GlobalUnl (run by
	/// MainMenu) has placed it.
	/// </summary>
	static scoreGlobalUNL Unl() { return (scoreGlobalUNL)GameObject.FindWithTag("ScoreGlobalUNL").GetComponent(typeof(scoreGlobalUNL)); }

	static void CacheStoryPack()
	{
		// Writes a small file named like the story pack into a temp folder, points
		// Device.contentFolder there and requests the pack by key with version 1; the empty loop
		// blocks until the request reports done, so the test goes on only after it finishes.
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
		// CacheStoryPack has run before MainMenu, and history = 1 marks the story as bought; with
		// both, the story tap leads to a level load.
		Unl().history = 1;
		Host.Tap(ScreenAt(0.5f, 0.6f));
		// Nothing is requested at the moment of the tap; the world selection is asked for only
		// after 1.1 seconds have run.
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
		// The prompt's scripts are added and the prompt deactivated before the tap, so the asserts
		// can see the menu re-activate it, set focus 10 and play principalPOP instead of loading a
		// level.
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
		// Two rounds: with history left unset, the story button opens the store on win01 each
		// time, and an Escape key up closes it and turns the GUI camera back on.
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
		// After switching to win02, goToHistory brings win01 back and hides win02.
		store.win02Change();
		store.goToHistory();
		Assert.True(store.win01.activeSelf && !store.win02.activeSelf);
		Assert.Empty(Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoreButtonOpensTheStoreOverTheMenuAgainAfterClosingByItsBackButtonOrTheBackKey()
	{
		MainMenu();
		Camera storeCam = GameObject.FindWithTag("storeCam").camera;
		// scrollTouch and a BBack child of the store camera give the store a back button whose
		// clickMeEnd the first rounds call directly.
		Place("scrollTouch");
		GameObject backGO = Place("BBack", null, storeCam.gameObject);
		Add<AudioSource>(backGO);
		BBack back = Add<BBack>(backGO);
		// Rounds 0 and 1 close the store by its back button, rounds 2 and 3 by an Escape press
		// held over one frame; each round must reopen it from the store button.
		for (int time = 0; time < 4; time++)
		{
			Host.Tap(ScreenAt(0.8f, 0.2f));
			Host.Frames(8);
			Assert.True(storeCam.enabled);
			Assert.False(cam2d.enabled);
			if (time < 2) back.clickMeEnd();
			else { Device.KeyDown(KeyCode.Escape); Host.Frame(); Device.KeyUp(KeyCode.Escape); }
			Host.Frames(3);
			Assert.False(storeCam.enabled);
			Assert.True(cam2d.enabled);
		}
		// Closing by Escape must not have asked to quit, and the unlimited button still loads
		// selectMundoUNL afterwards.
		Host.Tap(ScreenAt(0.5f, 0.4f));
		Host.Run(1.1f);
		Assert.Equal(new[] { "selectMundoUNL" }, Device.levelsAsked);
		Assert.False(Device.quitAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void UnlimitedButtonOpensTheEndlessWorlds()
	{
		// Built without the store overlay; the unlimited button alone is enough to reach
		// selectMundoUNL.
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
		// The score manager's music is already playing after MainMenu's ten frames.
		Assert.True(sm.isSoundMusic && music.isPlaying);
		// The top-right social button opens one fixed URL through Device without loading a level.
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Assert.Equal(new[] { "http://twitter.com/#!/Melvifen" }, Device.openedUrls);
		// (0.05, 0.5) lies on no button, so neither a level nor a quit is asked.
		Host.Tap(ScreenAt(0.05f, 0.5f));
		Assert.Empty(Device.levelsAsked);
		Assert.False(Device.quitAsked);
		// Here Escape falls on the bare menu, with no store open, and a key down followed by one
		// frame is enough to ask to quit.
		Device.KeyDown(KeyCode.Escape);
		Host.Frame();
		Assert.True(Device.quitAsked);
		Assert.Empty(Device.errors);
	}

	// ---- the endless menu ----

	MenuGUI gui;

	/// <summary>
	/// A camera on its own object, off unless enabled is passed; tagged ones are found again with
	/// Tagged.
	/// </summary>
	static Camera Cam(string name, string tag = null, bool enabled = false)
	{
		Camera c = Add<Camera>(Place(name, tag));
		c.enabled = enabled;
		return c;
	}

	static GameObject ButtonBox(string name, Vector3 at)
	{
		Collider c = Box(name, at);
		// Scale x 3 makes the button box three units wide around its position, so the tap point On
		// computes from that position lands inside it.
		c.transform.localScale = new Vector3(3, 1, 1);
		return c.gameObject;
	}

	MenuGUI EndlessMenu()
	{
		Sound("clickSound", "clickSound");
		gui = Add<MenuGUI>(Place("GUI_menu", "GUI_menu"));
		gui.targetCam = Place("target").transform;
		// targetCam and all the button and tap-to-play boxes sit at z 10.
		gui.targetCam.position = new Vector3(0, 0, 10);
		gui.guiMenuCamera = Cam("guiMenuCamera", null, true);
		gui.gameCamera = Cam("gameCamera");
		gui.gui_ingameCamera = Cam("guiInGame");
		gui.mMissionScreen = Cam("missions");
		// The gallery, store and credits cameras exist only under their tags; tests read and
		// switch them through Tagged.
		Cam("gallery", "galeriCam");
		Cam("store", "storeCam");
		Cam("credits", "creditsWin");
		gui.missionsButton = ButtonBox("missionsButton", new Vector3(-4, -3, 10));
		gui.galeryButton = ButtonBox("galeryButton", new Vector3(0, -3, 10));
		gui.storeButton = ButtonBox("storeButton", new Vector3(4, -3, 10));
		gui.tapToPlayCollider = Box("tapToPlay", new Vector3(0, 1, 10));
		gui.faceButton = Btn("face", 0.1f, 0.9f);
		gui.creditsButton = Btn("credits", 0.5f, 0.9f);
		gui.gameButton = Btn("game", 0.9f, 0.9f);
		gui.diaAbout = Place("diaAbout");
		// diaAbout starts inactive; EndlessMenuIgnoresTapsWhileAWindowOrTheAboutBoxIsUp turns it
		// on to check that taps are then ignored.
		gui.diaAbout.SetActiveRecursively(false);
		gui.plano1_1MainMenu = Place("plano1_1");
		// plano1_1 starts with its animation playing and its renderer off; opening missions is
		// expected to turn the renderer on and stop the animation.
		Add<Animation>(gui.plano1_1MainMenu).Play();
		Add<MeshRenderer>(gui.plano1_1MainMenu).enabled = false;
		gui.baseTracks = Place("baseTracks");
		GameObject fox = Place("foxAnim");
		// The runner animation script gets the nico and bici Animation children on which the
		// tap-to-play test checks for MainTap.
		gui.animR = Add<AnimationFoxUnl>(fox);
		gui.animR.nicoAnim = Add<Animation>(Place("nico", null, fox));
		gui.animR.biciAnim = Add<Animation>(Place("bici", null, fox));
		Host.Frames(2);
		return gui;
	}

	/// <summary>
	/// Screen point of an object's position as seen by guiMenuCamera, used to tap the 3D button
	/// boxes.
	/// </summary>
	Vector2 On(GameObject go) { return Host.ScreenPoint(gui.guiMenuCamera, go.transform.position); }

	/// <summary>
	/// Returns the Camera on the object with that tag; the tag must be present in the scene.
	/// </summary>
	static Camera Tagged(string tag) { return GameObject.FindWithTag(tag).camera; }

	[Fact]
	public void TapToPlayHidesTheMenuAndStartsTheRunnersTapAnimation()
	{
		EndlessMenu();
		// After tap to play, the menu plays the click sound, starts MainTap on both animations,
		// hides the three buttons and baseTracks, and sets inPlayModeExit.
		Host.Tap(On(gui.tapToPlayCollider.gameObject));
		Host.Frames(2);
		Assert.True(GameObject.FindWithTag("clickSound").GetComponent<AudioSource>().isPlaying);
		Assert.True(gui.animR.nicoAnim.IsPlaying("MainTap") && gui.animR.biciAnim.IsPlaying("MainTap"));
		Assert.False(gui.missionsButton.activeSelf || gui.galeryButton.activeSelf || gui.storeButton.activeSelf || gui.baseTracks.activeSelf);
		Assert.True(gui.inPlayModeExit);
		// The store button is inactive by now, so a tap where it was leaves the store camera off.
		Host.Tap(On(gui.storeButton));
		Assert.False(Tagged("storeCam").enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EndlessMenuButtonsOpenMissionsGalleryAndStore()
	{
		EndlessMenu();
		Host.Tap(On(gui.missionsButton));
		Assert.True(gui.mMissionScreen.enabled);
		Assert.True(gui.plano1_1MainMenu.renderer.enabled);
		Assert.False(gui.plano1_1MainMenu.animation.isPlaying);
		// Each opened camera is switched off by hand before the next tap, so the next button is
		// tried from the bare menu.
		gui.mMissionScreen.enabled = false;
		Host.Tap(On(gui.galeryButton));
		Assert.True(Tagged("galeriCam").enabled);
		Tagged("galeriCam").enabled = false;
		Host.Tap(On(gui.storeButton));
		Assert.True(Tagged("storeCam").enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EndlessMenuIgnoresTapsWhileAWindowOrTheAboutBoxIsUp()
	{
		EndlessMenu();
		// First an open credits window blocks the missions button, then the about box blocks tap
		// to play; the asserts after both taps check that neither took effect.
		Tagged("creditsWin").enabled = true;
		Host.Tap(On(gui.missionsButton));
		Tagged("creditsWin").enabled = false;
		gui.diaAbout.SetActiveRecursively(true);
		Host.Tap(On(gui.tapToPlayCollider.gameObject));
		Assert.False(gui.mMissionScreen.enabled);
		Assert.False(gui.inPlayModeExit);
		Assert.True(gui.missionsButton.activeSelf);
		Assert.Empty(Device.errors);
	}

	// ---- the exit popup ----

	ExitCam exit;
	menuExit popup;

	void ExitPopup()
	{
		EndlessMenu();
		GameObject go = Place("exitCam");
		// The exit camera sits at y 100, and the yes and no colliders at y 100, z 5 in front of
		// it, apart from the menu objects at y 0.
		go.transform.position = new Vector3(0, 100, 0);
		Camera cam = Add<Camera>(go);
		cam.orthographic = true;
		exit = Add<ExitCam>(go);
		gui.exitCam = cam;
		GameObject pop = Place("menuExit");
		Add<Animation>(pop);
		popup = Add<menuExit>(pop);
		popup.cam2d = cam;
		popup.yesCollider = Box("yes", new Vector3(-2, 100, 5), pop);
		popup.noCollider = Box("no", new Vector3(2, 100, 5), pop);
		// ExitCam holds the popup and gui.exitCam points at the same camera; the popup starts
		// inactive.
		exit.menuSure = popup;
		pop.SetActiveRecursively(false);
		Host.Frames(2);
	}

	/// <summary>
	/// One back press: an Escape key up followed by three frames.
	/// </summary>
	void Back()
	{
		Device.KeyUp(KeyCode.Escape);
		Host.Frames(3);
	}

	[Fact]
	public void BackOpensTheExitPopupAndYesQuits()
	{
		ExitPopup();
		Back();
		Assert.True(popup.gameObject.activeSelf && exit.camera.enabled);
		Assert.True(popup.animation.IsPlaying("menuPopUp"));
		// Yes is tapped where the exit camera projects it; five frames later a quit is asked and
		// both the popup and its camera are off.
		Host.Tap(Host.ScreenPoint(exit.camera, popup.yesCollider.transform.position));
		Host.Frames(5);
		Assert.True(Device.quitAsked);
		Assert.False(popup.gameObject.activeSelf || exit.camera.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ExitPopupNoClosesItAndBackOpensItAgain()
	{
		ExitPopup();
		Back();
		// A tap in the corner misses both colliders and leaves the popup open.
		Host.Tap(ScreenAt(0.1f, 0.1f));
		Assert.True(popup.gameObject.activeSelf);
		Host.Tap(Host.ScreenPoint(exit.camera, popup.noCollider.transform.position));
		Host.Frames(5);
		Assert.False(popup.gameObject.activeSelf || exit.camera.enabled);
		Assert.False(Device.quitAsked);
		Back();
		Assert.True(popup.gameObject.activeSelf && exit.camera.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void BackDoesNotOpenTheExitPopupDuringARunOrOverTheStore()
	{
		ExitPopup();
		// Back is ignored while the store camera is on and while inPlayModeExit is set, so neither
		// the exit camera nor the popup appears.
		Tagged("storeCam").enabled = true;
		Back();
		Assert.False(exit.camera.enabled);
		Tagged("storeCam").enabled = false;
		gui.inPlayModeExit = true;
		Back();
		Assert.False(exit.camera.enabled || popup.gameObject.activeSelf);
		Assert.Empty(Device.errors);
	}

	// ---- music and sounds ----

	[Fact]
	public void EndlessMusicSwitchesFromMenuToRunAndBack()
	{
		// music1 is playing within the first frame; _Start switches to music2 and records it as
		// actualMusic, and resetScene goes back to music1 at once.
		musicUnl music = Add<musicUnl>(Place("music"));
		music.music1 = Sound("menuMusic"); music.music2 = Sound("runMusic");
		music.music1.loop = music.music2.loop = true;
		Host.Frame();
		Assert.True(music.music1.isPlaying && !music.music2.isPlaying);
		music._Start();
		Host.Frame();
		Assert.True(music.music2.isPlaying && !music.music1.isPlaying);
		Assert.Same(music.music2, music.actualMusic);
		music.resetScene();
		Assert.True(music.music1.isPlaying && !music.music2.isPlaying);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoryMenuMusicOutlivesALevelAndStopsWhenAStageStarts()
	{
		ScoreManagerGlobal sm = ScoreManager();
		AudioSource music = sm.GetComponent<AudioSource>();
		Host.Frame();
		Assert.False(sm.isSoundMusic || music.isPlaying);
		// A second playMusic call leaves the music playing; the level load that follows must
		// neither destroy the score manager, which sm != null checks, nor stop its music.
		sm.playMusic();
		sm.playMusic();
		Application.LoadLevel("SelectFaseBosque");
		Host.Run(2);
		Assert.True(sm != null && sm.isSoundMusic && music.isPlaying);
		sm.stopMusic();
		Host.Frame();
		Assert.False(sm.isSoundMusic || music.isPlaying);
		Assert.Empty(Device.errors);
	}

	FoxfRunner Runner(string name, string tag)
	{
		GameObject go = Place(name, tag);
		// The runner gets a CharacterController, and FoxfRunner is disabled so that its own update
		// does not move it; the tests move it with CharacterController.Move.
		go.layer = 8;
		Add<CharacterController>(go);
		FoxfRunner fox = Add<FoxfRunner>(go);
		fox.enabled = false;
		return fox;
	}

	[Fact]
	public void CrowdMurmurSwellsAndFadesEveryThreeSecondsAndDropsWhileTurbing()
	{
		FoxfRunner fox = Runner("FoxNode", null);
		GameObject go = Place("murmullo");
		AudioSource crowd = Add<AudioSource>(go);
		crowd.loop = true;
		Add<murmulloSound>(go);
		Host.Frame();
		Assert.True(crowd.isPlaying);
		// The volume changes in three-second steps: 1 after 3.1 s, 0.4 after 6.1 s, and 0.6 (to 3
		// decimals) after 9.1 s once turbing is set.
		Host.Run(3.1f);
		Assert.Equal(1f, crowd.volume);
		Host.Run(3f);
		Assert.Equal(0.4f, crowd.volume);
		fox.turbing = true;
		Host.Run(3f);
		Assert.Equal(0.6f, crowd.volume, 3);
		Assert.Empty(Device.errors);
	}

	static GameObject Trigger(string name, float z)
	{
		// A trigger box on the z axis, where the runner's Move calls pass through it.
		Collider c = Box(name, new Vector3(0, 0, z));
		c.isTrigger = true;
		return c.gameObject;
	}

	[Fact]
	public void RugbyZoneFadesTheCrowdInWithTrumpetsThenOut()
	{
		// This runner carries the FoxTag tag; the car in AmbientSoundTriggersPlayOnlyForTheRunner
		// has no tag and no runner script.
		FoxfRunner fox = Runner("Fox", "FoxTag");
		CharacterController cc = fox.GetComponent<CharacterController>();
		AudioSource ambient = Sound("ambientRugby"), trumpets = Sound("trompetas");
		ambient.loop = true;
		RugbySoundTrigger on = Add<RugbySoundTrigger>(Trigger("rugbyIn", 5));
		on.ambientRugby = ambient; on.trompetas = trumpets;
		Add<EntradaRugbyTrigger>(on.gameObject);
		GameObject offGO = Trigger("rugbyOut", 30);
		Add<RugbySoundTriggerOFF>(offGO).ambientRugby = ambient;
		Add<EntradaRugbyTriggerOFF>(offGO);
		Host.Frame();
		// A move of 5 reaches the entry trigger at z 5: rugby turns on and the ambient starts near
		// silence, rising to about 0.3 within a second, and the trumpets follow 2.2 seconds later.
		cc.Move(new Vector3(0, 0, 5));
		Assert.True(fox.rugby);
		Assert.True(ambient.isPlaying);
		Assert.True(ambient.volume < 0.01f);
		Host.Run(1);
		Assert.InRange(ambient.volume, 0.25f, 0.35f);
		Host.Run(2.2f);
		Assert.True(trumpets.isPlaying);
		Host.Run(1);
		// Moving 25 further reaches the exit trigger at z 30; at that moment the ambient is still
		// near full volume, and 3.5 seconds later it has stopped.
		cc.Move(new Vector3(0, 0, 25));
		Assert.False(fox.rugby);
		Assert.InRange(ambient.volume, 0.99f, 1f);
		Host.Run(3.5f);
		Assert.False(ambient.isPlaying);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AmbientSoundTriggersPlayOnlyForTheRunner()
	{
		FoxfRunner fox = Runner("Fox", "FoxTag");
		CharacterController cc = fox.GetComponent<CharacterController>();
		GameObject bush = Trigger("bush", 5);
		AudioSource rustle = Add<AudioSource>(bush);
		Add<bushTriggerSound>(bush);
		chorroAguaSoundTrigger water = Add<chorroAguaSoundTrigger>(Trigger("water", 10));
		water.audio1 = Sound("water");
		water.audio1.loop = true;
		GameObject car = Place("car");
		// The car's controller passes through both triggers first without sounding either; then
		// the runner's two moves of 5 reach the bush at z 5 and the water at z 10.
		Collider carBox = Add<CharacterController>(car);
		Host.Frame();
		((CharacterController)carBox).Move(new Vector3(0, 0, 10));
		Assert.False(rustle.isPlaying || water.audio1.isPlaying);
		cc.Move(new Vector3(0, 0, 5));
		Assert.True(rustle.isPlaying);
		cc.Move(new Vector3(0, 0, 5));
		Assert.True(water.audio1.isPlaying);
		// The water stops by itself within 5.1 seconds although its source loops.
		Host.Run(5.1f);
		Assert.False(water.audio1.isPlaying);
		Assert.Empty(Device.errors);
	}
}
