// Pausing a run (story and endless), the endless die window, and the game-over window that pays missions.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Probe
{
	// The endless menu (found by its class name): the windows hand it a retry (true) or a return to the menu (false).
	public class MenuGUI : global::MenuGUI
	{
		/// <summary>
		/// Each resetScene call is appended in order, so a test can compare the list with {true},
		/// {true, false} or an empty list to see whether a window retried, went back to the menu,
		/// or did neither.
		/// </summary>
		public List<bool> resets = new List<bool>();
		/// <summary>
		/// Start, Update and LateUpdate are overridden empty, so the base menu's own frame logic
		/// never runs in these tests and only resetScene is observed.
		/// </summary>
		public override void Start() { }
		public override void Update() { }
		public override void LateUpdate() { }
		/// <summary>
		/// Records the request instead of reloading anything.
		/// </summary>
		public override void resetScene(bool play) { resets.Add(play); }
	}
}

// The end of an endless run: the game-over window (missions paid, coins banked), then the die window.
public abstract class RunEndStage : UnlStage
{
	/// <summary>
	/// Tap projects buttons through this camera, so Over, Die or a PauseDieTests setup must assign
	/// it before any Tap.
	/// </summary>
	protected Camera cam;
	/// <summary>
	/// Assigned by Die and by PauseDieTests' endless setup; the tests read its resets and set its
	/// inPlayModeExit.
	/// </summary>
	protected Probe.MenuGUI menu;

	// Spreads buttons in a row in front of the camera at the origin, as the window's art places them.
	protected static void Row(float y, params Collider[] buttons)
	{
		// Buttons sit 1.5 apart from x = -6 at depth 10: the first at -6, the second at -4.5, and
		// Die's eight die buttons end at 4.5. Each caller gives its row its own y, so rows never
		// overlap on screen.
		for (int i = 0; i < buttons.Length; i++) buttons[i].transform.position = new Vector3(i * 1.5f - 6, y, 10);
	}

	/// <summary>
	/// The button's world position becomes a screen point through cam, so the tap lands where the
	/// window's camera sees the collider.
	/// </summary>
	protected void Tap(Component button) { Host.Tap(Host.ScreenPoint(cam, button.transform.position)); }

	/// <summary>
	/// The counter, tagged PlusPunt, starts with the run's coins. The die window shows 56 as
	/// "0056", and the game-over window banks 60 onto 1000 for 1060.
	/// </summary>
	protected static coinsCount RunCoins(int coins)
	{
		Logo();
		coinsCount c = Add<coinsCount>(Place("PlusPunt", "PlusPunt"));
		c.mText = Add<TextMesh>(Place("coinsText"));
		c.coins = coins;
		return c;
	}

	protected gameOverWin Over()
	{
		Add<MissionsTexts>(Place("generator", "generator"));
		Add<AudioSource>(Place("clickSound", "clickSound"));
		GameObject go = Place("gameOver");
		// The window is built while its object is inactive and only switched on after Fill, so its
		// startup code sees the filled fields.
		go.SetActive(false);
		gameOverWin w = Add<gameOverWin>(go);
		Add<AudioSource>(go);
		// The window's store camera is also the one taps go through, so taps hit the window's own
		// buttons.
		w.storeCam = cam = Add<Camera>(go);
		Fill(w);
		go.SetActive(true);
		Ahead(w.mContinueCollider);
		// One frame lets the window's Start run before the test drives it.
		Host.Frame();
		return w;
	}

	protected DieWindow Die(float distance)
	{
		menu = Add<Probe.MenuGUI>(Place("GUI_menu", "GUI_menu"));
		Add<Camera>(Place("gameCam", "gameCam"));
		// Reuses a clickSound placed earlier instead of adding a second object with that tag.
		if (GameObject.FindWithTag("clickSound") == null) Add<AudioSource>(Place("clickSound", "clickSound"));
		cam = Add<Camera>(Place("GUICam", "GUICam"));
		// The gallery and store cameras start disabled, so a test can see the die window switch
		// them on.
		Add<Camera>(Place("galery", "galeriCam")).enabled = false;
		Add<Camera>(Place("store", "storeCam")).enabled = false;
		if (GameObject.FindWithTag("generator") == null) Place("generator", "generator");
		// The rail camera's distanceRunned is the run length the window reads: 1234.6 is shown as
		// "1.234" and 80 as "0.080".
		Add<CameraRunnerUnl>(Place("RailCam", "RailCam")).distanceRunned = distance;
		GameObject w = Place("CrackedScreen", "CrackedScreen");
		DieWindow d = Add<DieWindow>(w);
		d.loading = Add<Animation>(Place("loading", null, w));
		Add<MeshRenderer>(d.loading.gameObject);
		d.leaderGO = Place("leader", null, w);
		Add<Animation>(d.leaderGO);
		d.leader = Add<LeaderBoardDieWin>(d.leaderGO);
		// The leaderboard panel refers back to the die window and taps through GUICam like the
		// window itself.
		d.leader.pManager = d;
		d.leader.cam2d = cam;
		Fill(d.leader);
		// The leaderboard's buttons sit at y = 2, above the die window's row at y = -1.
		Row(2, d.leader.leaderBoard, d.leader.archivement, d.leader.closeButton);
		Fill(d);
		Row(-1, d.runButtonCollider, d.menuButtonCollider, d.storeButtonCollider, d.storeButtonCollider2, d.galeryCollider, d.gameCenterCollider, d.facebookCollider, d.twitterCollider);
		// One frame runs Start; the tests then call customStart themselves, once per death.
		Host.Frame();
		return d;
	}
}

/// <summary>
/// Tests for story and endless pausing, the die window and the game-over window, each built on a
/// fresh stage and ending by checking that Device.errors stayed empty.
/// </summary>
public class PauseDieTests : RunEndStage
{
	// ---- story mode: PauseButton ----

	PauseButton Story(bool fromMenu)
	{
		Add<AudioSource>(Place("clickSound", "clickSound"));
		Add<AudioSource>(Place("backSound", "backSound"));
		GameObject main = Place("Main Camera", "MainCamera");
		cam = Add<Camera>(main);
		Add<AudioListener>(main);
		GameObject score = Place("StageScore");
		Add<AudioSource>(Place("Audioclip1", null, score));
		Add<StageScore>(score);
		// Without ScoreManager, the story pause hides its menu button, as the outside-the-menu
		// test checks.
		if (fromMenu) Add<ScoreManagerGlobal>(Place("ScoreManager", "ScoreManager"));
		Place("PauseFondo", "PauseFondo");
		GameObject button = Place("pause");
		// The pause button sits at (0.9, 0.9) of the screen, where the tests tap with
		// ScreenAt(0.9f, 0.9f).
		Button(button, 0.9f, 0.9f);
		PauseButton p = Fill(Add<PauseButton>(button));
		Row(-1, p.restart, p.resume, p.selectScene);
		Host.Frame();
		return p;
	}

	[Fact]
	public void StoryPauseStopsTimeAndResumeStartsIt()
	{
		PauseButton p = Story(true);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Assert.True(p.isPaused);
		// Story pause slows time to 0.0001, while endless pause uses 0.000001.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(GameObject.FindWithTag("PauseFondo") != null);
		Assert.True(p.selectScene.gameObject.activeSelf);
		Tap(p.resume);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(p.resume.gameObject.activeSelf);
		Assert.Null(GameObject.FindWithTag("PauseFondo"));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoryPauseRestartsTheStageOrGoesToTheMenu()
	{
		PauseButton p = Story(true);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Tap(p.restart);
		// Restart asks the device for level "2" and sets timeScale back to 1.
		Assert.Equal(new[] { "2" }, Device.levelsAsked);
		Assert.Equal(1f, Time.timeScale);
		// The stage is rebuilt before the second half, so the menu path starts from a fresh pause.
		Restart();
		p = Story(true);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Tap(p.selectScene);
		// The menu button first plays the load animation, and level 1 is loaded on the next frame.
		Assert.True(p.loadAnim.isPlaying);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoryStartedOutsideTheMenuHasNoMenuButtonAndHiddenButtonsDoNothing()
	{
		PauseButton p = Story(false);
		// Restart is tapped before any pause and must do nothing: no level is asked for.
		Tap(p.restart);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Assert.False(p.selectScene.gameObject.activeSelf);
		Tap(p.selectScene);
		Host.Frames(3);
		Assert.Empty(Device.levelsAsked);
		Assert.True(p.isPaused);
	}

	// ---- endless mode: pauseUnl and pauseMenuUNL ----

	pauseMenuUNL Endless(scoreGlobalUNL g)
	{
		Logo();
		menu = Add<Probe.MenuGUI>(Place("GUI_menu", "GUI_menu"));
		// With inPlayModeExit true, Escape pauses the run; EscapePausesARunAndResumesIt clears it
		// to show Escape then does nothing.
		menu.inPlayModeExit = true;
		cam = Add<Camera>(Place("GUICam", "GUICam"));
		Add<ScoreLocalUnl>(Place("generator", "generator"));
		Add<AudioSource>(Place("clickSound", "clickSound"));
		// 123 metres run appears as "0.123 M", and a record of 1500 as "1.500 M".
		Add<CameraRunnerUnl>(Place("RailCam", "RailCam")).distanceRunned = 123;
		GameObject button = Place("pauseButton");
		Add<MeshRenderer>(button);
		Collider pauseCollider = Add<Collider>(button);
		// The pause collider sits at (4, 3, 10), clear of the menu's row at y = -1.
		pauseCollider.transform.position = new Vector3(4, 3, 10);
		GameObject pm = Place("pauseMenu");
		Add<Animation>(pm);
		pauseMenuUNL m = Add<pauseMenuUNL>(pm);
		// While paused, the menu hides this renderer and disables this collider; resume restores
		// both.
		m.renderPause = button.renderer;
		m.colliderPause = pauseCollider;
		m.loading = Add<Animation>(Place("loading", null, pm));
		Add<MeshRenderer>(m.loading.gameObject);
		Fill(m);
		Row(-1, m.runCollider, m.reiniciarCollider, m.menuCollider, m.storeCollider);
		// pauseUnl is added last, once the menu and its fields are in place, and its Start runs on
		// the next frame.
		pauseUnl p = Add<pauseUnl>(button);
		p.pauseMenu = pm;
		p.pauseCollider = pauseCollider;
		Host.Frame();
		return m;
	}

	/// <summary>
	/// Three frames give the pause menu time to open after the tap.
	/// </summary>
	void Pause() { Tap(GameObject.Find("pauseButton").collider); Host.Frames(3); }

	[Fact]
	public void EndlessPauseStopsTheRunShowsTheDistancesAndResumeGoesOn()
	{
		scoreGlobalUNL g = Global();
		g.maxDistance01 = 1500;
		pauseMenuUNL m = Endless(g);
		Assert.False(m.runCollider.gameObject.activeSelf);
		Pause();
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.True(GameObject.Find("generator").GetComponent<ScoreLocalUnl>().inPause);
		Assert.True(m.runCollider.gameObject.activeSelf);
		Assert.Equal("0.123 M", m.currentDistance.text);
		Assert.Equal("1.500 M", m.maxDistance.text);
		Assert.False(m.colliderPause.enabled);
		Tap(m.runCollider);
		// 1.2 seconds of play lets the resume finish before time and buttons are checked.
		Host.Run(1.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(m.runCollider.gameObject.activeSelf);
		Assert.True(m.renderPause.enabled);
		Assert.True(m.colliderPause.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EndlessPauseRestartsOrReturnsToTheMenu()
	{
		pauseMenuUNL m = Endless(Global());
		Pause();
		Tap(m.reiniciarCollider);
		// The loading art shows at once; the reset reaches the menu only after the 1.2-second
		// wait.
		Assert.True(m.loading.renderer.enabled);
		Host.Run(1.2f);
		Assert.Equal(new[] { true }, menu.resets);
		Pause();
		Tap(m.menuCollider);
		Host.Run(1.2f);
		Assert.Equal(new[] { true, false }, menu.resets);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EscapePausesARunAndResumesIt()
	{
		pauseMenuUNL m = Endless(Global());
		// The test opens the pause on an Escape key-up and resumes it on a key-down.
		Device.KeyUp(KeyCode.Escape);
		Host.Frames(3);
		Assert.True(m.runCollider.gameObject.activeSelf);
		Device.KeyDown(KeyCode.Escape);
		Host.Run(1.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(m.runCollider.gameObject.activeSelf);
		menu.inPlayModeExit = false;
		Device.KeyUp(KeyCode.Escape);
		Host.Frames(3);
		Assert.False(m.runCollider.gameObject.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void PauseStoreOpensTheStoreOrWithNoStoreStaysPaused()
	{
		pauseMenuUNL m = Endless(Global());
		Pause();
		Tap(m.storeCollider);
		Assert.True(m.loading.renderer.enabled);
		// With no store camera placed, the loading art hides again and GUICam stays on.
		Host.Frames(15);
		Assert.False(m.loading.renderer.enabled);
		Assert.True(cam.enabled);
		Assert.Empty(Device.errors);
		// Once a disabled store camera exists, the same button switches it on and turns GUICam
		// off.
		Camera store = Add<Camera>(Place("store", "storeCam"));
		store.enabled = false;
		Tap(m.storeCollider);
		Host.Frames(6);
		Assert.True(store.enabled);
		Assert.False(cam.enabled);
		Assert.Empty(Device.errors);
	}

	// ---- the die window ----

	[Fact]
	public void DieWindowShowsTheRunSavesTheRecordAndRunsAgain()
	{
		scoreGlobalUNL g = Global();
		RunCoins(56);
		DieWindow d = Die(1234.6f);
		d.customStart();
		Assert.Equal("1.234", d.distText.text);
		Assert.Equal("0056", d.coinsText.text);
		Assert.True(d.highScore.activeSelf);
		Assert.False(d.pauseButton.activeSelf);
		Assert.True(g.dieWin);
		// The record is saved as the whole metres: 1234.6 becomes 1234.
		Assert.Equal(1234, PlayerPrefs.GetInt("maxDistance01UNL"));
		Tap(d.runButtonCollider);
		Assert.True(d.loading.renderer.enabled);
		Host.Run(1.1f);
		Assert.Equal(new[] { true }, menu.resets);
		Assert.False(g.dieWin);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void DieWindowWithoutANewRecordKeepsTheOldOneAndGoesToTheMenu()
	{
		scoreGlobalUNL g = Global();
		// In world 2, a run of 80 is below the 5000 record, so no high-score badge appears and the
		// record stays.
		g.mundoToLoad = 2;
		g.maxDistance02 = 5000;
		RunCoins(3);
		DieWindow d = Die(80);
		d.customStart();
		Assert.Equal("0.080", d.distText.text);
		Assert.False(d.highScore.activeSelf);
		Assert.Equal(5000, g.maxDistance02);
		Tap(d.menuButtonCollider);
		Host.Run(1.1f);
		// Escape after leaving adds no second reset: resets stays {false}.
		Device.KeyUp(KeyCode.Escape);
		Host.Run(1.1f);
		Assert.Equal(new[] { false }, menu.resets);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void DieWindowOpensTheStoreTheGalleryAndTheLeaderboard()
	{
		Global();
		RunCoins(0);
		DieWindow d = Die(10);
		d.customStart();
		Camera store = GameObject.FindWithTag("storeCam").camera, galery = GameObject.FindWithTag("galeriCam").camera;
		Tap(d.storeButtonCollider);
		Host.Frames(2);
		Assert.True(store.enabled);
		// With the store open, tapping run resets nothing.
		Tap(d.runButtonCollider);
		Host.Run(1.1f);
		Assert.Empty(menu.resets);
		store.enabled = false;
		Tap(d.galeryCollider);
		Host.Frames(2);
		Assert.True(galery.enabled);
		galery.enabled = false;
		Tap(d.gameCenterCollider);
		Assert.True(d.leaderGO.activeSelf);
		// Opening the leaderboard sets focus to a nonzero value, and the menu tap is ignored until
		// the close button brings focus back to 0.
		Assert.NotEqual(0, d.focus);
		Tap(d.menuButtonCollider);
		Tap(d.leader.closeButton);
		Assert.False(d.leaderGO.activeSelf);
		Assert.Equal(0, d.focus);
		Assert.Empty(menu.resets);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EverySecondDeathShowsAnInterstitial()
	{
		Global();
		RunCoins(0);
		DieWindow d = Die(10);
		// The binding's counts carry over between tests, so the test compares differences from
		// these starting values.
		int shown = androidCBBinding.shown.Count, cached = androidCBBinding.cached;
		d.customStart();
		// Deaths alternate: the first caches an interstitial, the second shows it, and the third
		// caches again, giving cached + 2 and shown + 1.
		Assert.Equal(cached + 1, androidCBBinding.cached);
		Assert.Equal(shown, androidCBBinding.shown.Count);
		d.customStart();
		Assert.Equal(shown + 1, androidCBBinding.shown.Count);
		d.customStart();
		Assert.Equal(shown + 1, androidCBBinding.shown.Count);
		Assert.Equal(cached + 2, androidCBBinding.cached);
	}

	// ---- game over ----

	[Fact]
	public void GameOverShowsTheMissionsPaysTheCompletedOneAndBanksTheCoins()
	{
		scoreGlobalUNL g = Global();
		g.totalCoins = 1000;
		gameOverWin w = Over();
		RunCoins(60);
		Camera gui = Add<Camera>(Place("GUICam"));
		w.setInitialMission();
		// Mission 1 pays its reward of 100 through the window: 1060 banked coins become 1160 once
		// the new mission appears.
		g.finishMission(Mission(g, 1));
		w.storeCam.enabled = true;
		Host.Run(0.2f);
		// While the window is up, the GUI camera is off; the final continue switches it back on
		// and the store camera off.
		Assert.False(gui.enabled);
		Assert.Equal("Collect 50 coins in a\nsingle race", w.text02.text);
		Assert.Equal("reward: 100", w.text02_sub_regard.text);
		Assert.Equal(1060, g.totalCoins);
		// The continue button stays hidden until the rewards have run, so this tap leaves the
		// window open.
		Assert.False(w.mContinueCollider.gameObject.activeSelf);
		Tap(w.mContinueCollider);
		Assert.True(w.storeCam.enabled);
		Host.Run(1.6f);
		Assert.True(w.done02.activeSelf);
		Assert.True(w.reward1.activeSelf);
		Assert.False(w.done01.activeSelf);
		Assert.Equal("Collect a total of \n30 ice creams", w.text02_new.text);
		Host.Run(1.6f);
		Assert.True(w.newMissionObject02.activeSelf);
		Assert.Equal(1160, g.totalCoins);
		Assert.True(w.mContinueCollider.gameObject.activeSelf);
		Tap(w.mContinueCollider);
		Host.Frame();
		Assert.False(w.storeCam.enabled);
		Assert.True(gui.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void GameOverShowsTheRunnersCharacter()
	{
		scoreGlobalUNL g = Global();
		g.selectedCharacter = 3;
		gameOverWin w = Over();
		RunCoins(0);
		w.setInitialMission();
		GameObject holder = Place("chars");
		// The holder is filled while inactive, so gameOverChars starts with its fields set and
		// shows character 3.
		holder.SetActive(false);
		gameOverChars c = Fill(Add<gameOverChars>(holder));
		w.storeCam.enabled = true;
		holder.SetActive(true);
		Host.Run(0.3f);
		Assert.True(w.char03.activeSelf);
		Assert.False(w.char01.activeSelf);
		Assert.True(c.char03.activeSelf);
		Assert.False(c.char05.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void GameOverTitlePlaysItsEntranceThenItsLoop()
	{
		GameObject title = Place("gameOverTitle");
		// The title starts inactive, so its Animation exists when gameOverAnims starts, plays
		// gameOverN first, and gameOverL after 1.1 seconds.
		title.SetActive(false);
		Animation a = Add<Animation>(title);
		Add<gameOverAnims>(title);
		title.SetActive(true);
		Assert.True(a.IsPlaying("gameOverN"));
		Host.Run(1.1f);
		Assert.True(a.IsPlaying("gameOverL"));
	}
}
