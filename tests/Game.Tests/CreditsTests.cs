/*
 * Checks the credits scene, the credits list mover, the credits window and the credits popup
 * camera, and each test builds its own objects with Place and Add and moves time on through Host.
 * The window and the popup camera are both wired while they or an ancestor are inactive, then
 * switched on, so their start-up finds every field already set. The window's public fields are
 * filled by reflection. InfoPopup keeps the popup, the menu camera and the back and info colliders
 * in fields so the tests can tap and check them. Results are read from Device's lists of levels
 * asked, URLs opened and errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A credit row: counts the window's initialisations of it.
public class CreditRow : GenericTier
{
	/// <summary>
	/// customInit counts up here, so a test can tell how often the window initialised this row: 1
	/// is expected for tier01 and tier22, and 0 for tier08, which is not listed.
	/// </summary>
	public int inits;
	public override void customInit() { inits++; }
}

public class CreditsTests : Stage
{
	Animation[] anims;

	void CreditsScene()
	{
		anims = new[] { "anim1", "anim2", "anim3" }.Select(n => Add<Animation>(Place(n))).ToArray();
		creditsManager manager = Add<creditsManager>(Place("creditsManager"));
		manager.anim1 = anims[0];
		manager.anim2 = anims[1];
		manager.anim3 = anims[2];
	}

	[Fact]
	public void CreditsPlayTheirAnimationsThenAskForTheMainMenu()
	{
		CreditsScene();
		Host.Run(7.5f);
		Assert.Equal(new[] { "Principal-android" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void CreditAnimationsPlayOneAfterAnotherBeforeAnyLevel()
	{
		CreditsScene();
		// Timeline: nothing plays at 2.9 s, and at 4.5 s only the second animation plays while the
		// third is set to play once. No level has been asked for yet at 6.7 s, while the first
		// test finds one by 7.5 s.
		Host.Run(2.9f);
		Assert.DoesNotContain(anims, a => a.isPlaying);
		Host.Run(1.6f);
		Assert.Equal(new[] { false, true, false }, anims.Select(a => a.isPlaying));
		Assert.Equal(WrapMode.Once, anims[2].wrapMode);
		Host.Run(2.2f);
		Assert.Empty(Device.levelsAsked);
	}

	[Fact]
	public void CreditsListScrollsUp()
	{
		GameObject lista = Place("lista");
		lista.transform.position = new Vector3(1, -100, 0);
		Add<moveLista>(Place("mover")).lista = lista;
		Host.Run(2);
		// The list starts at y -100, so a reading near -40 after 2 s means a rise of about 60,
		// roughly 30 units a second; x stays 1.
		Assert.InRange(lista.transform.position.y, -41f, -39f);
		Assert.Equal(1, lista.transform.position.x);
	}

	// The credits window, inside its inactive popup as the scene holds it, with its rows and descriptions.
	static CreditsWin Window(GameObject popup)
	{
		GameObject go = Place("CreditsWin", null, popup);
		CreditsWin win = Add<CreditsWin>(go);
		win.mScroll = Add<ScrollView>(Place("scroll", null, go));
		foreach (var f in typeof(CreditsWin).GetFields())
		{
			// Each public GameObject field gets a root object named after it that carries a
			// CreditRow; after opening, the listed ones are expected among the scroll view's
			// children.
			if (f.FieldType == typeof(GameObject)) f.SetValue(win, Add<CreditRow>(Place(f.Name)).gameObject);
			if (f.FieldType == typeof(TextMesh)) f.SetValue(win, Add<TextMesh>(Place(f.Name, null, go)));
		}
		return win;
	}

	static CreditsWin OpenWindow()
	{
		GameObject popup = Place("popup");
		// The popup is off while the window is built, so the window's start-up waits until every
		// field is set and runs once the popup is switched on.
		popup.SetActive(false);
		CreditsWin win = Window(popup);
		popup.SetActive(true);
		Host.Run(2);
		return win;
	}

	[Fact]
	public void CreditsWindowSlidesInWithItsRowsListed()
	{
		CreditsWin win = OpenWindow();
		Assert.Equal(0, win.transform.localPosition.x);
		string[] rows = win.mScroll.transform.Cast<Transform>().Select(t => t.name).Where(n => n.StartsWith("tier")).ToArray();
		// Expects tier01 to tier22 in child order with tier08 left out: 21 names, each number
		// padded to two digits.
		Assert.Equal(Enumerable.Range(1, 22).Where(i => i != 8).Select(i => "tier" + i.ToString("00")), rows);
		Assert.Equal(-20, win.tier22.transform.localPosition.y);
		Assert.True(win.descrition22_en.active);
		Assert.False(win.descrition22_fr.active);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EveryListedRowIsInitialisedOnce()
	{
		CreditsWin win = OpenWindow();
		Assert.Equal(1, win.tier22.GetComponent<CreditRow>().inits);
		Assert.Equal(1, win.tier01.GetComponent<CreditRow>().inits);
		Assert.Equal(0, win.tier08.GetComponent<CreditRow>().inits);
	}

	[Fact]
	public void FrenchCreditsShowTheFrenchDescriptions()
	{
		Device.systemLanguage = SystemLanguage.French;
		CreditsWin win = OpenWindow();
		Assert.True(win.descrition01_fr.active);
		Assert.False(win.descrition01_en.active);
		Assert.Empty(Device.errors);
	}

	Camera menuCam;
	GameObject popup;
	Collider back, info;

	CreditsCam InfoPopup(bool withGlobalScore = true)
	{
		// Without this tagged object, WithoutTheGlobalScoreTheCreditsPopupStaysOff expects the
		// credits camera's object to be off after start-up, even though it is switched on below.
		if (withGlobalScore) Place("ScoreGlobalUNL", "ScoreGlobalUNL");
		Add<AudioSource>(Place("backSound", "backSound"));
		menuCam = Add<Camera>(Place("menuCam"));
		GameObject go = Place("creditsCam", "creditsWin");
		// Kept inactive while its CreditsCam fields are wired, so its start-up sees them set.
		go.SetActive(false);
		go.transform.position = new Vector3(0, 0, -10);
		CreditsCam cam = Add<CreditsCam>(go);
		cam.storeCam = Add<Camera>(go);
		cam.storeChild = popup = Place("popup");
		cam.initAnim = Add<Animation>(Place("popupAnim", null, popup));
		cam.backCollider = back = Add<BoxCollider>(Place("back", null, popup));
		// Back sits at x -2 and info at x 2, so a tap through storeCam at one centre misses the
		// other.
		back.transform.position = new Vector3(-2, -2, 0);
		cam.infoCollider = info = Add<BoxCollider>(Place("info", null, popup));
		info.transform.position = new Vector3(2, -2, 0);
		go.SetActive(true);
		Host.Frame();
		return cam;
	}

	static Vector2 At(CreditsCam cam, Collider c) { return Host.ScreenPoint(cam.storeCam, c.transform.position); }

	// The menu turns the credits camera on, as its credits button does.
	static void Open(CreditsCam cam)
	{
		// Enabling storeCam is what the tests treat as opening: one frame later the popup is
		// active, its animation plays and the menu camera is off.
		cam.storeCam.enabled = true;
		Host.Frame();
	}

	[Fact]
	public void InfoInTheCreditsOpensTheTermsOfUse()
	{
		CreditsCam cam = InfoPopup();
		Open(cam);
		Host.Tap(At(cam, info));
		Assert.Equal(new[] { "http://static.publisher.example/legal/Terms_of_Use.pdf" }, Device.openedUrls);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void FrenchInfoOpensTheFrenchTerms()
	{
		Device.systemLanguage = SystemLanguage.French;
		CreditsCam cam = InfoPopup();
		Open(cam);
		Host.Tap(At(cam, info));
		Assert.Equal(new[] { "http://static.publisher.example/legal/Conditions_d_utilisation.pdf" }, Device.openedUrls);
	}

	[Fact]
	public void CreditsPopupOpensOverTheMenuAndBackGivesTheMenuBack()
	{
		CreditsCam cam = InfoPopup();
		Assert.False(popup.activeSelf);
		Open(cam);
		Assert.True(popup.activeSelf);
		Assert.True(cam.initAnim.isPlaying);
		Assert.False(menuCam.enabled);
		Host.Tap(At(cam, back));
		Host.Frame();
		Assert.False(popup.activeSelf);
		Assert.True(menuCam.enabled);
		Assert.False(cam.storeCam.enabled);
		Assert.True(GameObject.FindWithTag("backSound").audio.isPlaying);
		Assert.Empty(Device.openedUrls);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EscapeClosesTheCreditsPopup()
	{
		CreditsCam cam = InfoPopup();
		Open(cam);
		Device.KeyUp(KeyCode.Escape);
		Host.Frames(2);
		Assert.False(popup.activeSelf);
		Assert.True(menuCam.enabled);
	}

	[Fact]
	public void WithoutTheGlobalScoreTheCreditsPopupStaysOff()
	{
		CreditsCam cam = InfoPopup(false);
		Assert.False(cam.gameObject.activeSelf);
		Assert.Empty(Device.errors);
	}
}
