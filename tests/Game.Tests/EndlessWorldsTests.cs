// The endless mode's world choice: selectMundoUNL (Forest open, City and Route bought with coins), the
// return to it (toSelectMudnoUNL) and the loader that picks a variant of the chosen world (resetSceneBosqueUnl).
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EndlessWorldsTests : Stage
{
	// Every scene part a script names in a public field and the test leaves unset, placed out of sight.
	internal static void Fill(MonoBehaviour mb)
	{
		foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields the test has already wired are skipped, so Fill runs after the wiring and
			// fills only the gaps.
			if ((object)f.GetValue(mb) != null) continue;
			// A Collider field gets a BoxCollider, because Collider itself is abstract and cannot
			// be added as a component.
			Type t = f.FieldType == typeof(Collider) ? typeof(BoxCollider) : f.FieldType;
			// GameObject and Transform fields get a freshly placed object. Other components,
			// except MonoBehaviours, get their own object. MonoBehaviour fields and fields of any
			// other type stay null.
			if (t == typeof(GameObject)) f.SetValue(mb, Place(f.Name));
			else if (t == typeof(Transform)) f.SetValue(mb, Place(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t))
			{
				GameObject go = Place(f.Name);
				// Raised to y 1000 so a filled-in collider lies far from the buttons near the
				// origin.
				go.transform.position = new Vector3(0, 1000, 0);
				f.SetValue(mb, go.AddComponent(t));
			}
		}
	}

	// The endless mode's saved score object, carried over from the menu, and the translator it wakes.
	internal static scoreGlobalUNL Global()
	{
		// Cleared so no instance left by an earlier test stays in GameGlobal.
		GameGlobal.Instance = null;
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
		return Add<scoreGlobalUNL>(Place("scoreGlobal", "ScoreGlobalUNL"));
	}

	Camera cam;
	scoreGlobalUNL global;
	GameObject sure, more;

	/// <summary>
	/// Places a box collider at (x, y) with z 5. The buttons lie on a grid three units apart, so
	/// each tap lands on one box: forest (0,0), city (3,0), route (-3,0), yes (0,-3), no (3,-3),
	/// more (0,3), no-more (3,3), store (-3,3).
	/// </summary>
	static BoxCollider Box(string name, float x, float y)
	{
		GameObject go = Place(name);
		go.transform.position = new Vector3(x, y, 5);
		return go.AddComponent<BoxCollider>();
	}

	/// <summary>
	/// Gives the screen point of a collider's centre as the scene's camera sees it, used as the tap
	/// position.
	/// </summary>
	Vector2 At(Collider c) { return Host.ScreenPoint(cam, c.transform.position); }

	// The world-select scene, with the endless mode's saved score object carried over from the menu.
	selectMundoUNL Scene(int coins, int city = 0, bool store = false)
	{
		// Coins and the city flag are written before the score object is placed, so the values are
		// already saved when it starts.
		PlayerPrefs.SetInt("totalCoinsUNL", coins);
		PlayerPrefs.SetInt("city", city);
		global = Global();
		// Only the store test places the store, and only then does the menu get a store button.
		if (store) MenuTests.Store();
		cam = Add<Camera>(Place("cam2d", "GUICam"));
		cam.orthographic = true;
		GameObject go = Place("selectMundo");
		Add<TouchesGestures2>(go);
		selectMundoUNL menu = go.AddComponent<selectMundoUNL>();
		menu.bosqueButton = Box("bosque", 0, 0);
		menu.ciudadButton = Box("ciudad", 3, 0);
		menu.rutaButton = Box("ruta", -3, 0);
		sure = Place("sureMenu");
		Add<Animation>(sure);
		menuSureSelectMund s = Add<menuSureSelectMund>(sure);
		s.yesCollider = Box("yes", 0, -3);
		s.noCollider = Box("no", 3, -3);
		s.cam2d = cam;
		// Both popups get the menu as mFocus and the GUI camera as cam2d, the camera their
		// colliders are hit through.
		s.mFocus = menu;
		menu.sureMenu = sure;
		more = Place("moreMenu");
		Add<Animation>(more);
		menuCoinsSelectMund m = Add<menuCoinsSelectMund>(more);
		m.moreCollider = Box("more", 0, 3);
		m.noCollider = Box("noMore", 3, 3);
		m.cam2d = cam;
		m.mFocus = menu;
		menu.moreMenu = more;
		if (store) menu.storeButton = Box("store", -3, 3);
		// Runs after all wiring, so only fields still null get placeholders, such as the city lock
		// and the download menu.
		Fill(menu);
		// Two frames let the scripts start before any tap.
		Host.Frames(2);
		return menu;
	}

	[Fact]
	public void TapOnTheForestStartsTheEndlessRunThere()
	{
		selectMundoUNL menu = Scene(0);
		Host.Tap(At(menu.bosqueButton));
		// The level is asked for only after some play time, so 1.2 seconds pass before the check.
		// The forest is world 1.
		Host.Run(1.2f);
		Assert.Equal(new[] { "resetUnlMode" }, Device.levelsAsked);
		Assert.Equal(1, global.mundoToLoad);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheStoreButtonOpensTheStoreAgainAfterItWasClosed()
	{
		selectMundoUNL menu = Scene(0, store: true);
		Camera storeCam = GameObject.FindWithTag("storeCam").camera;
		// Done twice to show the button still opens the store after the store has been closed with
		// Escape.
		for (int time = 0; time < 2; time++)
		{
			Host.Tap(At(menu.storeButton));
			Host.Frames(8);
			Assert.True(storeCam.enabled);
			Assert.False(cam.enabled);
			// Escape is held for one frame, then released.
			Device.KeyDown(KeyCode.Escape); Host.Frame(); Device.KeyUp(KeyCode.Escape);
			Host.Frames(3);
			Assert.False(storeCam.enabled);
			Assert.True(cam.enabled);
		}
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void CityWithEnoughCoinsAsksToConfirmAndYesBuysIt()
	{
		selectMundoUNL menu = Scene(3500);
		// With city 0 the city lock shows.
		Assert.True(menu.mLock01.enabled);
		Host.Tap(At(menu.ciudadButton));
		Host.Frames(3);
		Assert.True(sure.activeSelf);
		// Focus is 10 while the confirm popup is up, and back to 0 once it closes.
		Assert.Equal(10, menu.focus);
		Host.Tap(At(((menuSureSelectMund)sure.GetComponent(typeof(menuSureSelectMund))).yesCollider));
		Host.Frames(3);
		// The 3500 coins fall to 300, both in the score object and in the prefs, and the city flag
		// is saved as 1.
		Assert.Equal(300, global.totalCoins);
		Assert.Equal(1, PlayerPrefs.GetInt("city"));
		Assert.Equal(300, PlayerPrefs.GetInt("totalCoinsUNL"));
		Assert.False(sure.activeSelf);
		Assert.Equal(0, menu.focus);
		Assert.False(menu.mLock01.enabled);
		Assert.Empty(Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void RouteWithTooFewCoinsShowsTheCoinsPopupAndSpendsNothing()
	{
		// 3500 coins are too few for the route, so the coins popup opens instead of the confirm
		// one.
		selectMundoUNL menu = Scene(3500);
		Host.Tap(At(menu.rutaButton));
		Host.Frames(3);
		Assert.True(more.activeSelf);
		Assert.False(sure.activeSelf);
		Host.Tap(At(((menuCoinsSelectMund)more.GetComponent(typeof(menuCoinsSelectMund))).noCollider));
		Host.Frames(3);
		Assert.False(more.activeSelf);
		Assert.Equal(3500, global.totalCoins);
		Assert.Equal(0, global.route);
		Assert.Empty(Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void BoughtCityNotYetDownloadedOpensTheDownloadInsteadOfPlaying()
	{
		// City 1 marks the city as bought, so its lock is off. The tap then shows the download
		// menu that Fill placed, and no level is asked for.
		selectMundoUNL menu = Scene(0, city: 1);
		Assert.False(menu.mLock01.enabled);
		Host.Tap(At(menu.ciudadButton));
		Host.Run(1.2f);
		Assert.True(menu.downloadMenu.activeSelf);
		Assert.Empty(Device.levelsAsked);
	}

	[Fact]
	public void BackToTheWorldsAsksForTheWorldSelectAndPlaysTheMenuMusic()
	{
		// Only the score object, the music holder and the return script are placed. The return
		// script asks for the world select as it starts.
		Global();
		GameObject sm = Place("score", "ScoreManager");
		Add<AudioSource>(sm);
		ScoreManagerGlobal music = Add<ScoreManagerGlobal>(sm);
		Add<toSelectMudnoUNL>(Place("toSelect"));
		Host.Frames(2);
		Assert.Equal(new[] { "selectMundoUNL" }, Device.levelsAsked);
		Assert.True(music.isSoundMusic);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheLoaderPicksAVariantOfTheChosenWorldAfterTheFirstRuns()
	{
		// Loading is placed first so it already exists when the loader starts. The loader moves it
		// to z 20.
		Place("Loading");
		scoreGlobalUNL g = Global();
		// Once past the first runs (firstTime 3), world 3 asks for one of Ruta01Batch to
		// Ruta03Batch, so the check accepts any of the three.
		g.firstTime = 3;
		g.mundoToLoad = 3;
		Add<resetSceneBosqueUnl>(Place("reset"));
		GameObject loading = GameObject.Find("Loading");
		Host.Frame();
		Assert.Matches("^Ruta0[123]Batch$", Device.levelsAsked[0]);
		Assert.Equal(20, loading.transform.position.z);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheFirstRunsAlwaysLoadTheFirstForest()
	{
		Place("Loading");
		scoreGlobalUNL g = Global();
		// firstTime keeps its starting value, so world 2 is passed over, the first forest loads
		// and firstTime becomes 1.
		g.mundoToLoad = 2;
		Add<resetSceneBosqueUnl>(Place("reset"));
		Host.Frame();
		Assert.Equal(new[] { "Bosque01Batch" }, Device.levelsAsked);
		Assert.Equal(1, g.firstTime);
	}
}
