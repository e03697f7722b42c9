// Pausing a run (story and endless), the endless die window, and the game-over window that pays missions.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Probe
{
	// The endless menu, as far as these windows use it (pauseUnl finds it by its class name): they hand a retry
	// (true) or a return to the menu (false) to its resetScene, which rebuilds the run (a job of its own).
	public class MenuGUI : global::MenuGUI
	{
		public List<bool> resets = new List<bool>();
		public override void Start() { }
		public override void Update() { }
		public override void LateUpdate() { }
		public override void resetScene(bool play) { resets.Add(play); }
	}
}

public class PauseDieTests : UnlStage
{
	Camera cam;

	// Spreads buttons in a row in front of the camera at the origin, as the window's art places them.
	static void Row(params Collider[] buttons)
	{
		for (int i = 0; i < buttons.Length; i++) buttons[i].transform.position = new Vector3(i * 1.5f - 6, -1, 10);
	}

	void Tap(Component button) { Host.Tap(Host.ScreenPoint(cam, button.transform.position)); }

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
		if (fromMenu) Add<ScoreManagerGlobal>(Place("ScoreManager", "ScoreManager"));
		Place("PauseFondo", "PauseFondo");
		GameObject button = Place("pause");
		Button(button, 0.9f, 0.9f);
		PauseButton p = Fill(Add<PauseButton>(button));
		Row(p.restart, p.resume, p.selectScene);
		Host.Frame();
		return p;
	}

	[Fact]
	public void StoryPauseStopsTimeAndResumeStartsIt()
	{
		PauseButton p = Story(true);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Assert.True(p.isPaused);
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
		Assert.Equal(new[] { "2" }, Device.levelsAsked);
		Assert.Equal(1f, Time.timeScale);
		p = Story(true);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Tap(p.selectScene);
		Assert.True(p.loadAnim.isPlaying);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoryStartedOutsideTheMenuHasNoMenuButtonAndHiddenButtonsDoNothing()
	{
		PauseButton p = Story(false);
		Tap(p.restart);
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Assert.False(p.selectScene.gameObject.activeSelf);
		Tap(p.selectScene);
		Host.Frames(3);
		Assert.Empty(Device.levelsAsked);
		Assert.True(p.isPaused);
	}

	// ---- endless mode: pauseUnl and pauseMenuUNL ----

	Probe.MenuGUI menu;

	pauseMenuUNL Endless(scoreGlobalUNL g)
	{
		Logo();
		menu = Add<Probe.MenuGUI>(Place("GUI_menu", "GUI_menu"));
		menu.inPlayModeExit = true;
		cam = Add<Camera>(Place("GUICam", "GUICam"));
		Add<ScoreLocalUnl>(Place("generator", "generator"));
		Add<AudioSource>(Place("clickSound", "clickSound"));
		Add<CameraRunnerUnl>(Place("RailCam", "RailCam")).distanceRunned = 123;
		GameObject button = Place("pauseButton");
		Add<MeshRenderer>(button);
		Collider pauseCollider = Add<Collider>(button);
		pauseCollider.transform.position = new Vector3(4, 3, 10);
		GameObject pm = Place("pauseMenu");
		Add<Animation>(pm);
		pauseMenuUNL m = Add<pauseMenuUNL>(pm);
		m.renderPause = button.renderer;
		m.colliderPause = pauseCollider;
		m.loading = Add<Animation>(Place("loading", null, pm));
		Add<MeshRenderer>(m.loading.gameObject);
		Fill(m);
		Row(m.runCollider, m.reiniciarCollider, m.menuCollider, m.storeCollider);
		pauseUnl p = Add<pauseUnl>(button);
		p.pauseMenu = pm;
		p.pauseCollider = pauseCollider;
		Host.Frame();
		return m;
	}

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
		Host.Frames(15);
		Assert.False(m.loading.renderer.enabled);
		Assert.True(cam.enabled);
		Assert.Empty(Device.errors);
		Camera store = Add<Camera>(Place("store", "storeCam"));
		store.enabled = false;
		Tap(m.storeCollider);
		Host.Frames(6);
		Assert.True(store.enabled);
		Assert.False(cam.enabled);
		Assert.Empty(Device.errors);
	}
}
