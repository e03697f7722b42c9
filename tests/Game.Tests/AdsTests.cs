/*
 * Builds small scenes of placed objects for the leaderboard, ghost, ad, store-button and popup
 * scripts, drives them with taps, frames and timed runs through Host, and reads the results from
 * the scene and from Device's records of movies, URLs and errors. Scene sets the cam and global
 * fields that TapAt and the ghost and store tests rely on, so those tests call it first, directly
 * or through Ghost, StoreButton or their own setup. Off and DieWin build parts that are switched
 * off or disabled, so only the members a test wires up take part. Every test ends by asserting
 * that Device.errors is empty.
 */
using UnityEngine;
using Xunit;

public class AdsTests : Stage
{
	Camera cam;
	scoreGlobalUNL global;

	void Scene()
	{
		// GameGlobal.Instance is cleared before the GameGlobal object is placed, so a value left
		// by an earlier test is not the one this scene uses.
		GameGlobal.Instance = null;
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
		global = Add<scoreGlobalUNL>(Place("global", "ScoreGlobalUNL"));
		cam = Add<Camera>(Place("GUICam", "GUICam"));
		// The orthographic camera sits at z -10 and looks along +z, so Box colliders at z 0 are in
		// its view and TapAt can turn their positions into screen points.
		cam.orthographic = true;
		cam.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>
	/// Every box has y 0 and z 0 and differs only in x, so a row such as -4, -2 and 4 maps to
	/// separate screen points and a tap on one hits no other; the optional parent makes the box
	/// switch off with its panel.
	/// </summary>
	static BoxCollider Box(string name, float x, GameObject parent = null)
	{
		BoxCollider box = Add<BoxCollider>(Place(name, null, parent));
		box.transform.position = new Vector3(x, 0, 0);
		return box;
	}

	void TapAt(Collider c)
	{
		// The tap lands on the screen point of the collider's centre, and three frames follow so
		// the reacting script has run before the test asserts.
		Host.Tap(Host.ScreenPoint(cam, c.transform.position));
		Host.Frames(3);
	}

	// A script added to an object that is off while it is linked up.
	static T Off<T>(string name, out GameObject go) where T : Component
	{
		go = Place(name);
		// The object is off while Animation and T are added, so the test can set T's fields before
		// anything runs.
		go.SetActive(false);
		Add<Animation>(go);
		return Add<T>(go);
	}

	// A die window that stays still: only its leaderboard and popup parts are used.
	static DieWindow DieWin()
	{
		DieWindow die = Add<DieWindow>(Place("dieWin"));
		// It is disabled so its own frame code stays idle while the leaderboard uses it as
		// pManager.
		die.enabled = false;
		return die;
	}

	[Fact]
	public void DieWindowLeaderboardOpensAndItsCloseButtonGivesTheWindowBack()
	{
		Scene();
		DieWindow die = DieWin();
		GameObject go;
		LeaderBoardDieWin leader = Off<LeaderBoardDieWin>("leaderDie", out go);
		leader.leaderBoard = Box("board", -4, go);
		leader.archivement = Box("achievements", -2, go);
		leader.closeButton = Box("close", 4, go);
		leader.cam2d = cam;
		// The links go both ways: the leaderboard reports back to die, and die holds both the
		// panel object and its script.
		leader.pManager = die;
		die.leaderGO = go;
		die.leader = leader;
		Host.Frame();

		// Per the asserts, showGameCenter switches the panel on, sets die.focus to 10 and starts
		// the panel's animation.
		die.showGameCenter();
		Host.Frames(2);
		Assert.True(go.activeSelf);
		Assert.Equal(10, die.focus);
		Assert.True(go.GetComponent<Animation>().isPlaying);

		// A box at y 0 projects to the vertical middle of the screen, so a tap at 0.9 of the
		// height hits none of them and the panel stays open.
		Host.Tap(ScreenAt(0.5f, 0.9f));
		Assert.True(go.activeSelf);
		TapAt(leader.closeButton);
		Assert.False(go.activeSelf);
		Assert.Equal(0, die.focus);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void MainMenuLeaderboardClosesOnEachOfItsButtons()
	{
		Scene();
		Principalmanager principal = Add<Principalmanager>(Place("principal"));
		principal.enabled = false;
		GameObject go;
		LeaderBoardPrincipal leader = Off<LeaderBoardPrincipal>("leaderBoard", out go);
		leader.leaderBoard = Box("board", -4, go);
		leader.archivement = Box("achievements", -2, go);
		leader.closeButton = Box("close", 4, go);
		leader.cam2d = cam;
		leader.pManager = principal;
		// Before each button, focus is set back to 10 and the panel is reopened, so each of the
		// three taps starts from the same open state and must close it and reset focus to 0.
		foreach (Collider button in new[] { leader.leaderBoard, leader.archivement, leader.closeButton })
		{
			principal.focus = 10;
			go.SetActiveRecursively(true);
			leader.selectCenter();
			Host.Frame();
			TapAt(button);
			Assert.False(go.activeSelf);
			Assert.Equal(0, principal.focus);
		}
		Assert.Empty(Device.errors);
	}

	GameObject plane;
	TextMesh friendName, friendScore;
	CameraRunnerUnl runner;

	void Ghost()
	{
		Scene();
		runner = Add<CameraRunnerUnl>(Place("railCam", "RailCam"));
		// The rail camera is disabled so its own updates do not run, and distanceRunned changes
		// only when the test sets it.
		runner.enabled = false;
		ghostGC ghost = Add<ghostGC>(Place("ghost"));
		// The plane and both text objects get a MeshRenderer so their renderer.enabled can be
		// checked.
		ghost.planoR = Add<MeshRenderer>(plane = Place("plane"));
		GameObject n = Place("name"), s = Place("score");
		Add<MeshRenderer>(n);
		Add<MeshRenderer>(s);
		ghost.friendName = friendName = Add<TextMesh>(n);
		ghost.friendScore = friendScore = Add<TextMesh>(s);
	}

	[Fact]
	public void FriendsGhostShowsTheirNameAndScoreInTheirWorld()
	{
		Ghost();
		global.isGhost01 = true;
		global.alias01Ghost = "Bartholomew";
		global.value01Ghost = 1200;
		// After 1 s nothing is shown; by 5.5 s the 11-letter "Bartholomew" appears cut to its
		// first 9 letters and 1200 appears as "1200".
		Host.Run(1);
		Assert.False(friendName.renderer.enabled);
		Host.Run(4.5f);
		Assert.Equal("Bartholom", friendName.text);
		Assert.Equal("1200", friendScore.text);
		Assert.True(plane.renderer.enabled && friendName.renderer.enabled && friendScore.renderer.enabled);

		// the player passes the ghost's distance: it goes
		runner.distanceRunned = 1300;
		// A distance of 1300 is past the ghost's 1200, and within 2.5 s the plane and score are
		// hidden.
		Host.Run(2.5f);
		Assert.False(plane.renderer.enabled || friendScore.renderer.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void NoGhostOutsideItsWorld()
	{
		Ghost();
		global.isGhost02 = true;
		global.alias02Ghost = "Ann";
		// With slot 02 set and mundoToLoad 1, nothing shows for 6 s and the name text stays null
		// or empty.
		global.mundoToLoad = 1;
		Host.Run(6);
		Assert.False(plane.renderer.enabled || friendName.renderer.enabled);
		Assert.Equal("", friendName.text ?? "");
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ChartboostStartsWithTheGameAndStaysAcrossLevels()
	{
		// The static flag is cleared first, so a true value afterwards comes from this
		// ChartBoostManager.
		androidCBBinding.initialized = false;
		ChartBoostManager cb = Add<ChartBoostManager>(Place("ChartBoostManager"));
		GameObject other = Place("other");
		Assert.True(androidCBBinding.initialized);
		Application.LoadLevel("Principal-android");
		Host.Frames(2);
		// Unity's bool conversion is false for a destroyed object: loading the level removes
		// "other" while the manager's object survives.
		Assert.False(other);
		Assert.True(cb);
		Assert.Empty(Device.errors);
	}

	guiScrollList list;

	T StoreButton<T>() where T : ButtonPU
	{
		Scene();
		GameObject go = Place("scrollT", "scrollT");
		// The list is added while its object is off, and barra is set before the object is
		// switched on.
		go.SetActive(false);
		list = Add<guiScrollList>(go);
		list.barra = Place("barra");
		list.enabled = false;	// only its focus is read: the tabs and lists it sets up are not placed
		go.SetActive(true);
		T b = Add<T>(Place(typeof(T).Name));
		Host.Frame();
		// Focus is set to 1 after the frame, so a button that gives the list back shows it by
		// resetting focus to 0.
		list.focus = 1;
		return b;
	}

	[Fact]
	public void WatchVideoPlaysTheTrailer()
	{
		BWatchVideo b = StoreButton<BWatchVideo>();
		b.clickMePU();
		// The first click plays the trailer once, marks it watched and resets focus; a second
		// click plays it again, making two.
		Assert.Equal(new[] { "abyStoryAndroidmp4.mp4" }, Device.moviesPlayed);
		Assert.True(global.watchedTrailer);
		Assert.Equal(0, list.focus);
		b.clickMePU();
		Assert.Equal(2, Device.moviesPlayed.Count);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void VideoColonyButtonOnlyGivesTheListBack()
	{
		BVideoColony b = StoreButton<BVideoColony>();
		b.failMenu = Place("failColony");
		b.failMenu.SetActive(false);
		// This button plays no movie and leaves failMenu off; it only resets the list's focus.
		b.clickMePU();
		Assert.Equal(0, list.focus);
		Assert.Empty(Device.moviesPlayed);
		Assert.False(b.failMenu.activeSelf);

		// its failure popup's text
		menuFailAdcoloPrinText text = Add<menuFailAdcoloPrinText>(b.failMenu);
		text.text1 = Add<TextMesh>(Place("text"));
		// Switching failMenu on and running one frame lets its text script fill text1.
		b.failMenu.SetActive(true);
		Host.Frame();
		Assert.Equal("This service is unavailable now.\nPlease wait and try again later.", text.text1.text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void PopupOpensTheShopAndCloses()
	{
		Scene();
		GameObject go = Place("popUp");
		go.SetActive(false);
		popUp p = Add<popUp>(go);
		p.dieWin = DieWin();
		p.closeButton = Box("close", 4, go);
		p.tap1Button = Box("tap1", -4, go);
		p.tap2Button = Box("tap2", -1, go);
		go.SetActive(true);
		Host.Frame();

		// tap2 opens the shop URL, close switches the popup off, and tap1 then does nothing while
		// the popup is off, so only one URL is recorded.
		TapAt(p.tap2Button);
		Assert.Equal(new[] { "http://shop.example/?IDD=0" }, Device.openedUrls);
		TapAt(p.closeButton);
		Assert.False(go.activeSelf);
		TapAt(p.tap1Button);
		Assert.Single(Device.openedUrls);

		// Once the popup is switched on again, tap1 opens a second URL.
		go.SetActiveRecursively(true);
		TapAt(p.tap1Button);
		Assert.Equal(2, Device.openedUrls.Count);
		Assert.Empty(Device.errors);
	}
}
