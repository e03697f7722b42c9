// The endless menu's tap to play over the run scene (MenuGUI with the run's parts wired), and the die window's
// run again / menu that set the scene back (MenuGUI.resetScene).
using UnityEngine;
using Xunit;

public class EndlessMenuRunTests : RunStage
{
	MenuGUI menu;
	musicUnl music;

	static GameObject Box(string name, float x, float y)
	{
		BoxCollider c = Add<BoxCollider>(Place(name));
		// z 10 puts the box ten units in front of a camera at its x and y facing +z, as
		// guiMenuCamera at (100, 0, 0) is for the tap box.
		c.transform.position = new Vector3(x, y, 10);
		return c.gameObject;
	}

	static Camera Cam(string name, bool on = false) { Camera c = Add<Camera>(Place(name)); c.enabled = on; return c; }

	/// <summary>
	/// Returns the script it filled, so it can be created, filled and wired in one expression.
	/// </summary>
	static T Filled<T>(T mb) where T : MonoBehaviour { EndlessWorldsTests.Fill(mb); return mb; }

	// The run scene with its menu wired as the scene's inspector holds it.
	void Menu()
	{
		Scene();
		GameObject.FindWithTag("galeriCam").camera.enabled = false;
		foreach (string t in new[] { "turboEff", "simpleBoost" }) GameObject.FindWithTag(t).transform.parent = fox.transform;	// woken again by the runner's resetScene
		extraLife.transform.parent = GameObject.FindWithTag("GUI_ingame").transform;	// woken again by the rail camera's
		GameObject gen = GameObject.FindWithTag("generator");
		// This is the MenuGUI that Scene added disabled; it is only enabled once everything below
		// is wired, so its Start runs with every field set.
		menu = (MenuGUI)GameObject.FindWithTag("GUI_menu").GetComponent(typeof(MenuGUI));
		// One box serves as both camera target and tap-to-play collider, straight in front of
		// guiMenuCamera, which stands at the same x of 100.
		menu.targetCam = Box("target", 100, 0).transform;
		menu.tapToPlayCollider = menu.targetCam.collider;
		menu.guiMenuCamera = Cam("guiMenuCamera", true);
		menu.guiMenuCamera.transform.position = new Vector3(100, 0, 0);
		menu.gameCamera = GameObject.FindWithTag("gameCam").camera;
		menu.gui_ingameCamera = GameObject.FindWithTag("GUICam").camera;
		menu.mMissionScreen = Cam("missions");
		// Buttons sit in a row below the tap box at x 96, 100 and 104; missionsButton is expected
		// hidden during play and shown again at the menu.
		menu.missionsButton = Box("missionsButton", 96, -3);
		menu.galeryButton = Box("galeryButton", 100, -3);
		menu.storeButton = Box("storeButton", 104, -3);
		menu.faceButton = Add<GUITexture>(Place("face"));
		menu.creditsButton = Add<GUITexture>(Place("credits"));
		menu.gameButton = Add<GUITexture>(Place("game"));
		menu.diaAbout = Place("diaAbout");
		menu.diaAbout.SetActiveRecursively(false);
		menu.plano1_1MainMenu = Place("plano1_1");
		Add<MeshRenderer>(menu.plano1_1MainMenu).enabled = false;
		menu.tuto_Assets = Place("tuto");
		menu.empty = Place("empty");
		menu.baseTracks = baseTracks;
		menu.genR = (RandomLevel02)gen.GetComponent(typeof(RandomLevel02));
		menu.localScore = (ScoreLocalUnl)gen.GetComponent(typeof(ScoreLocalUnl));
		menu.colocaPUR = Add<ColocaPowerUP>(gen);
		menu.foxR = fox;
		menu.camR = railCam;
		menu.followR = Add<FollowNodeUnl>(menu.gameCamera.gameObject);
		menu.musicR = music = Add<musicUnl>(Place("music"));
		music.music1 = Add<AudioSource>(Place("menuMusic"));
		music.music2 = Add<AudioSource>(Place("runMusic"));
		music.music1.loop = music.music2.loop = true;
		menu.energyR = energy;
		menu.animR = (AnimationFoxUnl)body.GetComponent(typeof(AnimationFoxUnl));
		foreach (string s in new[] { "pisadaAsfalto", "jumpSound", "jumpVoiceSound", "deslizSound" }) Sound(s, null, body.gameObject);
		menu.foxChocaR = (FoxChocaCon)body.GetComponent(typeof(FoxChocaCon));
		menu.pauseR = Add<pauseUnl>(Place("pauseButton"));
		menu.pauseR.pauseMenu = die.pauseScript.gameObject;
		Filled(menu.pauseR);
		menu.extraR = extraLife;
		menu.single1R = Filled(Add<boost01SingleUse>(Place("boost1")));
		menu.single2R = Filled(Add<boost01SingleUse>(Place("boost2")));
		// The game-over window is built inactive, filled and given its AudioSource before it is
		// switched on.
		GameObject over = Place("gameOverWin");
		over.SetActive(false);
		menu.mGameOverWin = Filled(Add<gameOverWin>(over));
		Add<AudioSource>(over);
		over.SetActive(true);
		menu.coinsGO = GameObject.FindWithTag("PlusPunt");
		menu.coinsR = (coinsCount)menu.coinsGO.GetComponent(typeof(coinsCount));
		menu.distanceGO = distanceText.gameObject;
		menu.distanceR = (DistanceRunned)menu.distanceGO.GetComponent(typeof(DistanceRunned));
		menu.barraEnergy = GameObject.FindWithTag("BarraEnergy");
		menu.perseguidor = Add<Bouillon>(Place("perseguidor"));
		menu.perseguidor.followTo = fox.transform;
		menu.enabled = true;
		Host.Frames(2);
	}

	void TapToPlay()
	{
		Host.Tap(Host.ScreenPoint(menu.guiMenuCamera, menu.targetCam.position));
		Host.Run(4.5f);
	}

	[Fact]
	public void TapToPlayStartsTheRunAndTheDistanceIsShown()
	{
		Menu();
		Assert.True(music.music1.isPlaying);
		TapToPlay();
		Assert.True(menu.inPlayMode);
		Assert.True(menu.gameCamera.enabled && menu.gui_ingameCamera.enabled && !menu.guiMenuCamera.enabled);
		Assert.False(menu.missionsButton.activeSelf);
		Assert.True(music.music2.isPlaying && !music.music1.isPlaying);
		// The body starts at z L / 2 = 20, so this asks for more than 30 units ridden.
		Assert.True(body.position.z > L / 2 + 30, "runner at " + body.position);
		Assert.True(railCam.distanceRunned > 30, "distance " + railCam.distanceRunned);
		// The distance is shown as whole units padded to five digits: 42.7 shows 00042.
		Assert.Equal(((int)railCam.distanceRunned).ToString("00000"), distanceText.text);
		Assert.Empty(Device.errors);
	}

	// A crash without extra lives, then a button of the die window tapped.
	void DieAndTap(Collider button)
	{
		Crash();
		// As in the plain crash test, die.isDie is only expected after the game-over camera has
		// been turned off again.
		RunUntil(() => gameOver.enabled);
		gameOver.enabled = false;
		RunUntil(() => die.isDie);
		button.transform.position = new Vector3(0, -1, 5);
		Host.Tap(Host.ScreenPoint(GameObject.FindWithTag("GUICam").camera, button.transform.position));
		// Back behind z L means the body has been returned to its start at z 20; one more frame
		// follows before the checks.
		RunUntil(() => body.position.z < L);
		Host.Frame();
	}

	[Fact]
	public void TheDieWindowRunsAgainFromTheStartOrGoesBackToTheMenu()
	{
		Menu();
		TapToPlay();
		// Allows up to 25 s for the track to grow beyond its 21 starting points, so the reset has
		// laid points to drop.
		RunUntil(() => Points() > 21, 25f);
		DieAndTap(die.runButtonCollider);
		// Run again puts the body back at (0, 1, 20), which is the node's z L / 2 plus the
		// collider's local y 1, with full energy, 21 points and time scale 1.
		Assert.Equal(new Vector3(0, 1, L / 2), body.position);
		Assert.Equal(100, energy.energy);
		Assert.Equal(21, Points());
		Assert.Equal(1, Time.timeScale);
		Host.Run(4.5f);
		Assert.True(menu.inPlayMode && music.music2.isPlaying);
		Assert.InRange(railCam.distanceRunned, 30, 120);
		// Menu puts the body back at the start and out of play, with the menu camera, buttons and
		// tune back; a new tap to play then runs again.
		DieAndTap(die.menuButtonCollider);
		Host.Run(2f);
		Assert.Equal(new Vector3(0, 1, L / 2), body.position);
		Assert.False(menu.inPlayMode || menu.inPlayModeExit);
		Assert.True(menu.guiMenuCamera.enabled && !menu.gameCamera.enabled && !menu.gui_ingameCamera.enabled);
		Assert.True(menu.missionsButton.activeSelf && music.music1.isPlaying && !music.music2.isPlaying);
		TapToPlay();
		Assert.InRange(railCam.distanceRunned, 30, 120);
		Assert.Empty(Device.errors);
	}

	// The piñata screen beside the run: its camera (pinaCam) facing the piñata's two ropes, its prizes and the HUD it hides.
	pinata PinataScreen()
	{
		GameObject pinaCam = Place("pinaCam");
		// pinaCam at y 50 keeps the piñata screen apart from the run; the ropes go ten units in
		// front of it.
		pinaCam.transform.position = new Vector3(0, 50, 0);
		Add<Animation>(pinaCam);
		pinata p = Add<pinata>(Place("pinata"));
		p.cam2d = Add<Camera>(pinaCam);
		p.gui_ingameCamera = menu.gui_ingameCamera;
		p.pauseButton = menu.pauseR.gameObject;
		p.mCoins = menu.coinsR;
		// Filled must run before the ropes are moved: collider1 and collider2 are not wired here,
		// yet the next lines set their positions.
		Filled(p);
		p.collider1.transform.position = new Vector3(-2, 50, 10);
		p.collider2.transform.position = new Vector3(2, 50, 10);
		return p;
	}

	// A finger swiped across a rope of the piñata.
	static void Cut(pinata p, Collider rope)
	{
		Vector3 at = rope.transform.position;
		// The swipe runs from one unit left of the rope to one unit right, both points taken
		// through the piñata camera, so it crosses the rope.
		Host.Swipe(Host.ScreenPoint(p.cam2d, at - new Vector3(1, 0, 0)), Host.ScreenPoint(p.cam2d, at + new Vector3(1, 0, 0)));
	}

	[Fact]
	public void APinataTakenOpensItsScreenAtTheCrashAndItsPrizeIsSavedBeforeTheDieWindow()
	{
		PlayerPrefs.SetInt("doubleCoin", 2);
		Menu();
		Add<MissionsTexts>(GameObject.FindWithTag("generator"));
		railCam.gameOver = menu.mGameOverWin.storeCam.gameObject;	// the game-over window that banks the run's coins
		menu.mGameOverWin.mContinueCollider.transform.position = new Vector3(0, 1000, 10);
		GameObject taken = Place("Pinata");
		// The piñata sits twenty units past the first piece's end, at rider height, with a trigger
		// collider; after the tap to play numPinatas is expected to be 1.
		taken.transform.position = new Vector3(0, 1, L + 20);
		Add<BoxCollider>(taken).isTrigger = true;
		Add<AudioSource>(taken);
		pinataInGame pin = Add<pinataInGame>(taken);
		pin.ren = Add<MeshRenderer>(Place("mesh", null, taken));
		pin.particle = Add<ParticleEmitter>(Place("particle", null, taken));
		pinata p = PinataScreen();
		TapToPlay();
		Assert.Equal(1, railCam.numPinatas);
		int saved = global.totalCoins;
		int seed = 0;
		// Tries seeds 0, 1, 2 and on until the first Random.value after InitState is above 0.34
		// and at most 0.51. It then sets that seed again so the crash draws the same value; with
		// it the test expects premio 5.
		for (Random.InitState(seed); ; Random.InitState(++seed)) { float v = Random.value; if (v > 0.34f && v <= 0.51f) break; }
		Random.InitState(seed);
		Crash();
		// At the crash the game camera goes off while neither the game-over camera nor the die
		// window is up.
		RunUntil(() => !menu.gameCamera.enabled);
		Assert.Equal(5, p.premio);
		Assert.False(gameOver.enabled || die.isDie);
		Cut(p, p.collider1);
		Host.Run(1f);
		Assert.Equal(0, menu.coinsR.coins);
		Assert.False(p.randomSingle05.activeSelf || gameOver.enabled);
		Cut(p, p.collider2);
		Assert.Equal(200, menu.coinsR.coins);
		Assert.True(p.randomSingle05.activeSelf);
		Assert.False(gameOver.enabled || die.isDie);
		RunUntil(() => gameOver.enabled);
		Assert.False(die.isDie);
		Collider next = menu.mGameOverWin.mContinueCollider;
		Host.Frame();
		RunUntil(() => next.gameObject.activeSelf);	// shown once the window has counted
		Host.Tap(Host.ScreenPoint(menu.mGameOverWin.storeCam, next.transform.position));
		RunUntil(() => die.isDie);
		Assert.Equal("0200", die.coinsText.text);
		Assert.Equal(saved + 200 + 100, PlayerPrefs.GetInt("totalCoinsUNL"));	// with the coin mission the prize completed
		Assert.Empty(Device.errors);
	}
}
