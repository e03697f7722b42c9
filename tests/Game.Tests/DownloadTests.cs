/*
 * Tests the download popups of the main menu's story mode and of the unlimited mode's world select
 * against a content folder on disk. Server writes the named pack files into this instance's own
 * temporary folder and points Device.contentFolder at it, so a pack left out makes its download
 * fail. Common places the tagged global objects and an orthographic GUICam. MainMenu or
 * WorldSelect then wires a menu with its download, wifi and fail popups by hand, and Fill gives
 * the engine fields still unset objects far off screen.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DownloadTests : Stage, IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so the GUID gives every test its own folder; the
	/// folder itself only exists once Server runs.
	/// </summary>
	readonly string server = Path.Combine(Path.GetTempPath(), "game-content-" + Guid.NewGuid().ToString("N"));
	scoreGlobalUNL global;
	Camera cam;
	Principalmanager principal;
	menuDownloadPrin prin;

	void IDisposable.Dispose()
	{
		// A test that never called Server has no folder, hence the check; the delete is recursive
		// because the pack files sit inside. The class's other Dispose runs after it.
		if (Directory.Exists(server)) Directory.Delete(server, true);
		Dispose();
	}

	// The content server holds the packs named.
	void Server(params string[] packs)
	{
		Directory.CreateDirectory(server);
		foreach (string pack in packs) File.WriteAllText(Path.Combine(server, pack), "pack");
		Device.contentFolder = server;
	}

	// Sets the script's unset engine fields to objects out of sight, as the scene's other parts.
	static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields())
		{
			// Fields the caller wired are kept, which is why Fill runs after the hand wiring.
			if (f.GetValue(script) != null) continue;
			GameObject go = Place(f.Name);
			// Far from the camera's view around the origin, so these objects never catch a test's
			// taps.
			go.transform.position = new Vector3(1000, 1000, 0);
			// Collider and Renderer can't be added as such, so a BoxCollider or MeshRenderer is
			// added for them; any other type is added as declared.
			Type t = f.FieldType == typeof(Collider) ? typeof(BoxCollider) : f.FieldType == typeof(Renderer) ? typeof(MeshRenderer) : f.FieldType;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, go);
			else if (f.FieldType == typeof(Transform)) f.SetValue(script, go.transform);
			else if (t.Namespace == "UnityEngine" && typeof(Component).IsAssignableFrom(t)) f.SetValue(script, go.AddComponent(t));
		}
	}

	static GameObject Popup(string name)
	{
		GameObject go = Place(name);
		go.SetActive(false);
		Add<Animation>(go);
		return go;
	}

	static BoxCollider Box(string name, float x)
	{
		BoxCollider box = Add<BoxCollider>(Place(name));
		box.transform.position = new Vector3(x, 0, 0);
		return box;
	}

	Vector2 At(Collider c) { return Host.ScreenPoint(cam, c.transform.position); }

	void Common()
	{
		// The static instance outlives each test, so it is cleared before this scene's GameGlobal
		// is placed.
		GameGlobal.Instance = null;
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
		global = Add<scoreGlobalUNL>(Place("global", "ScoreGlobalUNL"));
		GameObject sm = Place("ScoreManager", "ScoreManager");
		Add<AudioSource>(sm);
		Add<ScoreManagerGlobal>(sm);
		Place("zapa", "Zapatilla");
		cam = Add<Camera>(Place("GUICam", "GUICam"));
		// Orthographic at z -10 facing the origin, so world x -3, 0 and 3 land left of centre, at
		// the centre and right of centre, where the yes, close and no boxes sit.
		cam.orthographic = true;
		cam.transform.position = new Vector3(0, 0, -10);
	}

	// The main menu with its story-mode button at the centre and its download popup (yes left, no right).
	void MainMenu()
	{
		Common();
		principal = Add<Principalmanager>(Place("principal"));
		principal.storyModeButton = Button(Place("story"), 0.5f, 0.5f);
		principal.downloadMenu = Popup("download");
		prin = Add<menuDownloadPrin>(principal.downloadMenu);
		prin.yesCollider = Box("yes", -3);
		prin.noCollider = Box("no", 3);
		prin.cam2d = cam;
		// The popups report to the principal manager through mFocus; the tests read its focus as 0
		// with the menu free and 10 while the wifi popup shows.
		prin.mFocus = principal;
		prin.wifiMenu = Popup("wifi");
		menuNotWifiPrin wifi = Add<menuNotWifiPrin>(prin.wifiMenu);
		wifi.noCollider = Box("wifiNo", 0);
		wifi.cam2d = cam;
		wifi.mFocus = principal;
		prin.failMenu = Popup("fail");
		Add<menuFailPrinText1>(prin.failMenu).text1 = Add<TextMesh>(Place("failText", null, prin.failMenu));
		Fill(prin);
		Fill(principal);
		global.history = 1;
		Host.Run(0.5f);
	}

	void TapStory()
	{
		// The story button and the wifi popup's close box both sit at the screen centre, so this
		// tap and the wifi test's close tap hit the same spot.
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Run(1.5f);
	}

	[Fact]
	public void DownloadedStoryPackOpensTheStoryMode()
	{
		Server("HistoriaV03b-android.unity3d");
		MainMenu();
		TapStory();
		Assert.True(principal.downloadMenu.activeSelf);
		Assert.Empty(Device.levelsAsked);
		Host.Tap(At(prin.yesCollider));
		Host.Run(0.5f);
		Assert.False(principal.downloadMenu.activeSelf);
		Assert.True(prin.yesNo);
		Assert.Equal(0, principal.focus);

		TapStory();
		Assert.Equal(new[] { "Sel_FaseMundo_zenbetra" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void DownloadShowsItsProgress()
	{
		Server("HistoriaV03b-android.unity3d");
		MainMenu();
		TapStory();
		// A touch that only begins, plus one frame, catches the download under way: the bar is a
		// third wide, 0.333 to three decimals.
		Device.Touch(TouchPhase.Began, At(prin.yesCollider));
		Host.Frame();
		Assert.Equal("Downloading...", prin.text.text);
		Assert.True(prin.barraGroup.activeSelf);
		Assert.Equal(1 / 3f, prin.barra.localScale.x, 3);
		Host.Run(0.5f);
		Assert.False(prin.barraGroup.activeSelf);
		Assert.StartsWith("To play the full Story Mode", prin.text.text);
	}

	[Fact]
	public void WithoutWifiNothingIsDownloadedAndTheWifiPopupShows()
	{
		Server("HistoriaV03b-android.unity3d");
		MainMenu();
		// Carrier data counts as no wifi: yes brings up the wifi popup instead of fetching, so the
		// pack is not in the cache.
		Device.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		TapStory();
		Host.Tap(At(prin.yesCollider));
		Host.Run(0.5f);
		Assert.True(prin.wifiMenu.activeSelf);
		Assert.False(principal.downloadMenu.activeSelf);
		Assert.Equal(10, principal.focus);
		Assert.False(Caching.IsVersionCached("https://cdn.downloads.example/abyescape/HistoriaV03b-android.unity3d", 1));

		// its close button gives the menu back
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Run(0.5f);
		Assert.False(prin.wifiMenu.activeSelf);
		Assert.Equal(0, principal.focus);
		Assert.Empty(Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AFailedDownloadShowsTheErrorPopup()
	{
		// No pack in the folder, so the download fails and yesNo stays false; another tap on the
		// story button opens the download popup again.
		Server();
		MainMenu();
		TapStory();
		Host.Tap(At(prin.yesCollider));
		Host.Run(0.5f);
		Assert.True(prin.failMenu.activeSelf);
		Assert.Equal("An error has occurred; please try\nagain later.", prin.failMenu.GetComponentInChildren<TextMesh>().text);
		Assert.False(prin.yesNo);
		Assert.Equal(0, principal.focus);
		TapStory();
		Assert.Empty(Device.levelsAsked);
		Assert.True(principal.downloadMenu.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void NoClosesTheDownloadPopup()
	{
		Server("HistoriaV03b-android.unity3d");
		MainMenu();
		TapStory();
		Host.Tap(At(prin.noCollider));
		Host.Run(0.5f);
		Assert.False(principal.downloadMenu.activeSelf);
		Assert.Equal(0, principal.focus);
		Assert.False(Caching.IsVersionCached("https://cdn.downloads.example/abyescape/HistoriaV03b-android.unity3d", 1));
	}

	// The unlimited mode's world select: the city (unlocked) at the centre needs the streamed pack.
	selectMundoUNL select;
	menuDownloadUnl unl;

	void WorldSelect()
	{
		Common();
		GameObject go = Place("select");
		// Kept inactive until every field is wired, so TouchesGestures2 and selectMundoUNL start
		// with them set.
		go.SetActive(false);
		Add<TouchesGestures2>(go);
		select = Add<selectMundoUNL>(go);
		select.ciudadButton = Box("city", 0);
		select.downloadMenu = Popup("download");
		unl = Add<menuDownloadUnl>(select.downloadMenu);
		unl.yesCollider = Box("yes", -3);
		unl.noCollider = Box("no", 3);
		unl.cam2d = cam;
		unl.mFocus = select;
		unl.wifiMenu = select.wifiMenu = Popup("wifi");
		menuNotWifi wifi = Add<menuNotWifi>(unl.wifiMenu);
		wifi.noCollider = Box("wifiNo", 0);
		wifi.cam2d = cam;
		wifi.mFocus = select;
		unl.failMenu = Popup("fail");
		Add<menuFailText>(unl.failMenu).text1 = Add<TextMesh>(Place("failText", null, unl.failMenu));
		Fill(unl);
		Fill(select);
		global.city = 1;
		go.SetActive(true);
		Host.Run(0.5f);
	}

	void TapCity()
	{
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Run(1.5f);
	}

	[Fact]
	public void DownloadedStreamedPackOpensTheCity()
	{
		Server("StreamedUnlimitedV03b-android.unity3d");
		WorldSelect();
		TapCity();
		Assert.True(select.downloadMenu.activeSelf);
		Host.Tap(At(unl.yesCollider));
		Host.Run(0.5f);
		Assert.False(select.downloadMenu.activeSelf);
		Assert.Equal(0, select.focus);

		TapCity();
		Assert.Equal(new[] { "resetUnlMode" }, Device.levelsAsked);
		Assert.Equal(2, global.mundoToLoad);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StreamedPackFailuresShowTheirPopups()
	{
		// Only the story pack is served, so the streamed download fails and the fail popup shows,
		// with the prompt text under it unchanged.
		Server("HistoriaV03b-android.unity3d");
		WorldSelect();
		TapCity();
		Host.Tap(At(unl.yesCollider));
		Host.Run(0.5f);
		Assert.True(unl.failMenu.activeSelf);
		Assert.Equal("Sorry, the service is unavailable at\nthis moment. Try it later", unl.failMenu.GetComponentInChildren<TextMesh>().text);
		Assert.StartsWith("To play Dunderville", unl.text.text);

		// NotReachable counts as no wifi as well: yes gives the wifi popup and focus 10, and no
		// level is asked for.
		Device.internetReachability = NetworkReachability.NotReachable;
		TapCity();
		Host.Tap(At(unl.yesCollider));
		Host.Run(0.5f);
		Assert.True(unl.wifiMenu.activeSelf);
		Assert.Equal(10, select.focus);
		Assert.Empty(Device.levelsAsked);
		Assert.Empty(Device.errors);
	}
}
