/*
 * Each test builds only the objects that one boot script needs, runs Host for set seconds or
 * frames, and checks Device.levelsAsked for which level name was asked for and when. Splash,
 * LoadingScreen and Comic build reusable setups. Screen-size tests set Device.screenWidth and
 * screenHeight to 640 by 1136 before building, and then check the camera values the scripts derive
 * from that size.
 */
using UnityEngine;
using Xunit;

// The boot after scene 0: the splash, the loading screen and the intro comics.
public class BootFlowTests : Stage
{
	/// <summary>
	/// The charboost flag picks between waiting before asking for the next level (true) and going
	/// on at once (false).
	/// </summary>
	MeshRenderer Splash(bool charboost)
	{
		GameObject go = Place("alphaFootage");
		MeshRenderer mesh = Add<MeshRenderer>(go);
		alphaFootageManager splash = Add<alphaFootageManager>(go);
		splash.meshRender = mesh;
		splash.charboost = charboost;
		return mesh;
	}

	[Fact]
	public void SplashWaitsThreeSecondsThenAsksForLevelTwo()
	{
		// sleepTimeout starts at -1, so reading 0 later shows the splash set it.
		Screen.sleepTimeout = -1;
		MeshRenderer mesh = Splash(true);
		// At 2.9 s nothing has been asked and the mesh is still off; by 3.1 s level "2" has been
		// asked for and the mesh is on.
		Host.Run(2.9f);
		Assert.Empty(Device.levelsAsked);
		Assert.False(mesh.enabled);
		Host.Run(0.2f);
		Assert.Equal(new[] { "2" }, Device.levelsAsked);
		Assert.True(mesh.enabled);
		Assert.Equal(0, Screen.sleepTimeout);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void SplashGoesOnAtOnceWithoutAdsOrWithoutInternet()
	{
		// Without ads, level "2" is asked for on the first frame.
		Splash(false);
		Host.Frame();
		Assert.Equal(new[] { "2" }, Device.levelsAsked);

		Restart();
		// With no internet the splash also goes on at once, and in the 4 s that follow no second
		// request is made.
		Device.internetReachability = NetworkReachability.NotReachable;
		Splash(true);
		Host.Frame();
		Assert.Equal(new[] { "2" }, Device.levelsAsked);
		Host.Run(4);
		Assert.Equal(new[] { "2" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	/// <summary>
	/// The stage number reaches the loading screen through ScoreManagerGlobal.sceneToLoad; it picks
	/// one of three looping tracks, and the level asked for is the number followed by "scene", so
	/// 12 gives "12scene".
	/// </summary>
	LoadingPrueba LoadingScreen(int stage)
	{
		GameObject cam = Place("Main Camera", "MainCamera");
		Add<Camera>(cam);
		GameObject sm = Place("ScoreManager", "ScoreManager");
		Add<AudioSource>(sm);
		Add<ScoreManagerGlobal>(sm).sceneToLoad = stage;
		GameObject go = Place("Loading");
		LoadingPrueba lp = Add<LoadingPrueba>(go);
		lp.bosqueAudio = Add<AudioSource>(Place("bosque", null, go));
		lp.ciudadAudio = Add<AudioSource>(Place("ciudad", null, go));
		lp.rutaAudio = Add<AudioSource>(Place("ruta", null, go));
		foreach (AudioSource a in new[] { lp.bosqueAudio, lp.ciudadAudio, lp.rutaAudio }) a.loop = true;
		return lp;
	}

	[Fact]
	public void LoadingScreenPlaysTheCityMusicThenLoadsTheStage()
	{
		// Stage 12 plays only the city track; nothing is asked at 1.9 s, and "12scene" has been
		// asked by 2.1 s.
		LoadingPrueba lp = LoadingScreen(12);
		Host.Run(1.9f);
		Assert.True(lp.ciudadAudio.isPlaying);
		Assert.False(lp.bosqueAudio.isPlaying || lp.rutaAudio.isPlaying);
		Assert.Empty(Device.levelsAsked);
		Host.Run(0.2f);
		Assert.Equal(new[] { "12scene" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void LoadingScreenPicksForestOrRouteMusicAndWidensATallScreen()
	{
		// Stage 3 plays the forest track on a default screen with a field of view of 60; stage 25
		// on a 640 by 1136 screen plays the route track and widens it to 68.
		LoadingPrueba lp = LoadingScreen(3);
		Host.Frame();
		Assert.True(lp.bosqueAudio.isPlaying);
		Assert.Equal(60f, Camera.main.fieldOfView);

		Restart();
		Device.screenWidth = 640; Device.screenHeight = 1136;
		lp = LoadingScreen(25);
		Host.Frame();
		Assert.True(lp.rutaAudio.isPlaying && !lp.ciudadAudio.isPlaying);
		Assert.Equal(68f, Camera.main.fieldOfView);
		Host.Run(2.1f);
		Assert.Equal(new[] { "25scene" }, Device.levelsAsked);
	}

	Camera comicCam;

	GameObject Comic()
	{
		GameObject go = Place("comicCam");
		comicCam = Add<Camera>(go);
		GameObject loadingGO = Place("loading");
		Add<Animation>(loadingGO);
		Add<loading>(loadingGO);
		// comicManager is pointed at the loading object, which the tests see switched off until
		// the comic ends.
		Add<comicManager>(go).loading = loadingGO;
		return loadingGO;
	}

	[Fact]
	public void ComicTapShowsTheLoadingShoeAndAsksForLevelOne()
	{
		GameObject loadingGO = Comic();
		Host.Frame();
		Assert.False(loadingGO.activeSelf);
		// With time at half speed, the asserts show the shoe animation set to speed 2.
		Time.timeScale = 0.5f;
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Assert.True(loadingGO.activeSelf);
		Assert.Equal(2f, loadingGO.animation["zapatilla_conductor"].speed);
		Assert.Equal(new[] { "1" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ComicLoadsLevelOneAfterFifteenSecondsWithoutATap()
	{
		Device.screenWidth = 640; Device.screenHeight = 1136;
		GameObject loadingGO = Comic();
		// With no tap, nothing shows at 14.9 s; by 15.1 s the loading object is on but no level is
		// asked for until about a second later.
		Host.Run(14.9f);
		Assert.False(loadingGO.activeSelf);
		Assert.Equal(11.43f, comicCam.orthographicSize);
		Host.Run(0.2f);
		Assert.True(loadingGO.activeSelf);
		Assert.Empty(Device.levelsAsked);
		Host.Run(1);
		Assert.Equal(new[] { "1" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void FirstComicPlaysItsPanelsAndItsEndEventLoadsLevelTwo()
	{
		GameObject go = Place("comic01");
		AudioSource sound = Add<AudioSource>(go);
		comic01Manager comic = Add<comic01Manager>(go);
		Animation[] anims = new Animation[9];
		// ClampForever keeps each clip counted as playing after it ends, so Assert.All can confirm
		// that every panel was started.
		for (int i = 0; i < anims.Length; i++) { anims[i] = Add<Animation>(Place("panel" + i)); anims[i].wrapMode = WrapMode.ClampForever; }
		comic.anim0 = anims[0]; comic.anim1 = anims[1]; comic.anim2 = anims[2]; comic.anim3 = anims[3]; comic.anim4 = anims[4];
		comic.anim5 = anims[5]; comic.anim6 = anims[6]; comic.name0 = anims[7]; comic.fundir = anims[8];
		Host.Frame();
		Assert.True(sound.isPlaying);
		// The sound starts at pitch 0 and is back at 1 by 1.6 s.
		Assert.Equal(0f, sound.pitch);
		Host.Run(1.6f);
		Assert.Equal(1f, sound.pitch);
		Assert.All(anims, a => Assert.True(a.isPlaying));
		Assert.Empty(Device.levelsAsked);
		// loadNextLevel is called directly, as the animation end event would call it.
		comic.loadNextLevel();
		Host.Frame();
		Assert.Equal(new[] { "2" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void SecondComicHidesTheViewUntilItsPanelsPlayThenLoadsLevelOne()
	{
		Device.screenWidth = 640; Device.screenHeight = 1136;
		GameObject cam = Place("Main Camera", "MainCamera");
		Camera camera = Add<Camera>(cam);
		// Any non-zero mask works here: it is zeroed while the view is hidden and back at 77 once
		// the panels play.
		camera.cullingMask = 77;
		GameObject go = Place("comic02");
		Add<AudioSource>(go);
		comic02Manager comic = Add<comic02Manager>(go);
		comic.loading = Place("loading");
		comic.loadAnim = Add<Animation>(comic.loading);
		comic.loading.SetActiveRecursively(false);
		Animation[] anims = new Animation[7];
		for (int i = 0; i < anims.Length; i++) { anims[i] = Add<Animation>(Place("panel" + i)); anims[i].wrapMode = WrapMode.ClampForever; }
		comic.anim1 = anims[0]; comic.anim2 = anims[1]; comic.anim3 = anims[2]; comic.anim4 = anims[3];
		comic.anim5 = anims[4]; comic.anim6 = anims[5]; comic.anim7 = anims[6];
		Host.Frame();
		Assert.Equal(12.15f, camera.orthographicSize);
		Assert.Equal(0, camera.cullingMask);
		Host.Run(3.1f);
		Assert.Equal(77, camera.cullingMask);
		Assert.All(anims, a => Assert.True(a.isPlaying));
		// 13.9 s in, nothing has been asked; by 14.1 s the loading animation plays and "1" has
		// been asked for.
		Host.Run(10.8f);
		Assert.Empty(Device.levelsAsked);
		Host.Run(0.2f);
		Assert.True(comic.loading.activeSelf);
		Assert.True(comic.loadAnim.isPlaying);
		Assert.Equal(new[] { "1" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}
}
