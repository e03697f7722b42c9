// Story mode menus: world select, stage select, world intros, results, power up screens, the ending.
using UnityEngine;
using Xunit;

public class StoryTests : Stage
{
	/// <summary>
	/// Set by Cam and read by At, so a test must call Cam before it turns any object into a screen
	/// point, or At has no camera to project through.
	/// </summary>
	Camera cam;

	/// <summary>
	/// Tests call this again after each Restart and read back scores and stars stored in earlier
	/// scenes, so what the manager stores outlives a restart.
	/// </summary>
	ScoreManagerGlobal Global()
	{
		GameObject go = Place("ScoreManagerGlobal", "ScoreManager");
		Add<AudioSource>(go);
		return Add<ScoreManagerGlobal>(go);
	}

	GameObject Cam()
	{
		GameObject go = Place("Main Camera", "MainCamera");
		// The camera is stored in the field as well as added, because At needs it later.
		cam = Add<Camera>(go);
		Add<Animation>(go);
		return go;
	}

	// A box seen by the camera at (x, y), ten units ahead.
	Transform Box(string name, float x, float y)
	{
		GameObject go = Place(name);
		// The z of 10 places the box ten units ahead, and the scale of 2 widens its collider, so a
		// tap at the projected centre point lands on it.
		go.transform.position = new Vector3(x, y, 10);
		go.transform.localScale = new Vector3(2, 2, 2);
		Add<BoxCollider>(go);
		return go.transform;
	}

	/// <summary>
	/// Gives the screen point that Host.Tap and the Device mouse calls aim at.
	/// </summary>
	Vector2 At(Transform t) { return Host.ScreenPoint(cam, t.position); }

	static AudioSource Sound(string name, string tag = null) { return Add<AudioSource>(Place(name, tag)); }

	// Saves points and stars of a stage as a new record does, then starts the game again.
	void Saved(int stage, int points, int stars)
	{
		ScoreManagerGlobal g = Global();
		// One frame lets the new manager run its startup before the record values are written.
		Host.Frame();
		g.scenePuntuacion = points;
		g.writeEstrellas(stage, stars);
		// The scene is cleared, but the stage's record stays stored. Later tests read it through a
		// fresh Global, and locked or open tiles and intros depend on it.
		Restart();
	}

	// ---- world select ----

	// The globe scene, its parts set on the select script's fields of the same names.
	T Globe<T>() where T : MonoBehaviour
	{
		// The manager and camera must exist before the select script starts, and Cam also sets the
		// field that At uses.
		Global();
		Cam();
		GameObject root = Place("SelectMundo");
		Add<TouchesGestures2>(root);
		T s = Add<T>(root);
		Transform mundo = Box("giraMundo", 0, 0);
		Transform anim = Place("anim").transform;
		Add<Animation>(anim.gameObject);
		object[] parts = { mundo, Place("direction").transform, anim, Box("flechaIzq", -6, 0), Box("flechaDer", 6, 0),
			Box("bosqueButton", 0, 2.5f), Box("ciudadButton", 0, -2.5f), Box("rutaButton", 3, -5),
			Box("backButton", -6, 4.5f), Sound("clickSound"), Sound("backSound"), Add<Animation>(Place("backAnimation")) };
		// Each part goes into the field named like its GameObject, because Component.name returns
		// that name. A part whose name matches no field makes GetField return null, and SetValue
		// then throws.
		foreach (object o in parts) typeof(T).GetField(((Component)o).name).SetValue(s, o);
		// Two frames let the select scripts start before the test taps.
		Host.Frames(2);
		return s;
	}

	[Fact]
	public void TappingTheForestOnTheGlobeOpensItsStages()
	{
		SelectMundo s = Globe<SelectMundo>();
		Host.Tap(At(s.bosqueButton));
		Host.Run(1.2f);
		Assert.Equal(new[] { "SelectFaseBosque" }, Device.levelsAsked);
		// Unlike the first-stage tiles, which lead to a world intro, the globe leaves the music
		// flag on.
		Assert.True(((ScoreManagerGlobal)Object.FindObjectOfType(typeof(ScoreManagerGlobal))).isSoundMusic);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void SwipesTurnTheGlobeAndATapWhileItTurnsOpensNothing()
	{
		SelectMundo s = Globe<SelectMundo>();
		Host.Swipe(ScreenAt(0.3f, 0.5f), ScreenAt(0.7f, 0.5f));
		// The tap comes right after the swipe, while the globe is still turning, so it must open
		// nothing.
		Host.Tap(At(s.ciudadButton));
		Host.Run(1.5f);
		Assert.Equal(1, s.mundo);
		Assert.Empty(Device.levelsAsked);
		Host.Swipe(ScreenAt(0.7f, 0.5f), ScreenAt(0.3f, 0.5f));
		Host.Run(1.5f);
		// Starting from mundo 1, two right-to-left swipes end on mundo 3, where the same city
		// button opens the city stages.
		Host.Swipe(ScreenAt(0.7f, 0.5f), ScreenAt(0.3f, 0.5f));
		Host.Run(1.5f);
		Assert.Equal(3, s.mundo);
		Host.Tap(At(s.ciudadButton));
		Host.Run(1.2f);
		Assert.Equal(new[] { "SelectFaseCity" }, Device.levelsAsked);
	}

	[Fact]
	public void TheArrowsTurnTheGlobeAndBackGoesToTheMainMenu()
	{
		SelectMundo s = Globe<SelectMundo>();
		Host.Tap(At(s.flechaIzq));
		Host.Run(1.5f);
		Host.Tap(At(s.flechaIzq));
		Host.Run(1.5f);
		// Left, left, then right ends on mundo 1.
		Host.Tap(At(s.flechaDer));
		Host.Run(1.5f);
		Assert.Equal(1, s.mundo);
		Host.Tap(At(s.backButton));
		// Back asks for the main menu at once, with no frames run after the tap.
		Assert.Equal(new[] { "Principal-android" }, Device.levelsAsked);
	}

	[Fact]
	public void WithAMouseTheRouteOpensOnRelease()
	{
		// An editor platform switches input to the mouse. A press on the route button followed by
		// a release on the forest button opens nothing, so press and release must hit the same
		// button.
		Device.platform = RuntimePlatform.WindowsEditor;
		SelectMundo s = Globe<SelectMundo>();
		Device.MouseDown(0, At(s.rutaButton));
		Host.Frame();
		Device.MouseUp(0, At(s.bosqueButton));
		Host.Run(1.2f);
		Assert.Empty(Device.levelsAsked);
		Device.MouseDown(0, At(s.rutaButton));
		Host.Frame();
		Device.MouseUp(0, At(s.rutaButton));
		Host.Run(1.2f);
		Assert.Equal(new[] { "SelectFaseRuta" }, Device.levelsAsked);
	}

	[Fact]
	public void TheSecondGlobeOpensTheRouteOnceItStopsTurning()
	{
		// SelectMundo2 has fields of the same names, so Globe wires it up the same way.
		SelectMundo2 s = Globe<SelectMundo2>();
		Host.Tap(At(s.flechaDer));
		// The route is tapped in the same step as the arrow, while the globe turns, and is
		// ignored.
		Host.Tap(At(s.rutaButton));
		Host.Run(1.5f);
		Assert.Empty(Device.levelsAsked);
		Host.Tap(At(s.rutaButton));
		Host.Run(1.2f);
		Assert.Equal(new[] { "SelectFaseRuta" }, Device.levelsAsked);
	}

	[Fact]
	public void BackFromAWorldsStagesGoesToTheGlobe()
	{
		ScoreManagerGlobal g = Global();
		Cam();
		// The loading object is tagged Zapatilla, and three frames later it must be hidden.
		GameObject loading = Place("Loading", "Zapatilla");
		selectFaseManagerBack s = Add<selectFaseManagerBack>(Place("Manager"));
		s.backButton = Box("Back", -6, 4.5f);
		s.clickSound = Sound("click");
		s.backSound = Sound("back");
		s.backAnimation = Add<Animation>(Place("BackAnim"));
		Host.Frames(3);
		Assert.False(loading.activeSelf);
		Assert.True(g.isSoundMusic);
		// This tap lands away from the back button and must load nothing.
		Host.Tap(ScreenAt(0.9f, 0.1f));
		Assert.Empty(Device.levelsAsked);
		Host.Tap(At(s.backButton));
		Assert.Equal(new[] { "Sel_FaseMundo_zenbetra" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	// ---- stage select ----

	CasillaSelectLevel Tile(int num)
	{
		GameObject tile = Place("Casilla" + num);
		Place("Lvl_Lock", null, tile);
		for (int i = 1; i <= 5; i++) { Place("Star00" + i, null, tile); Place("Star_Blank00" + i, null, tile); }
		// The ToString format pads the number to three digits, so tile 4 gets the slot
		// Lvl_Slot004. The slot sits at the origin, where the tests tap the screen centre.
		Box("Lvl_Slot" + num.ToString("000"), 0, 0);
		CasillaSelectLevel c = Add<CasillaSelectLevel>(tile);
		c.numCasilla = num;
		return c;
	}

	ScoreManagerGlobal StageSelect()
	{
		ScoreManagerGlobal g = Global();
		// The click and nope sounds are placed under the tags clickSound and nopeSound.
		Add<AudioSource>(Place("click", "clickSound"));
		Add<AudioSource>(Place("nope", "nopeSound"));
		Place("Loading", "Zapatilla");
		Cam();
		return g;
	}

	[Fact]
	public void AnOpenStageShowsItsStarsAndATapLoadsIt()
	{
		// A record of 3 stars for stage 4 means Star003 is lit, its blank is hidden and Star004
		// stays off.
		Saved(4, 300, 3);
		ScoreManagerGlobal g = StageSelect();
		CasillaSelectLevel c = Tile(4);
		Host.Frames(2);
		Assert.False(c.transform.Find("Lvl_Lock").gameObject.activeSelf);
		Assert.True(c.transform.Find("Star003").gameObject.activeSelf);
		Assert.False(c.transform.Find("Star_Blank003").gameObject.activeSelf);
		Assert.False(c.transform.Find("Star004").gameObject.activeSelf);
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Run(0.2f);
		Assert.Equal(4, g.sceneToLoad);
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheFirstStageOfEachWorldGoesToTheWorldIntro()
	{
		// Stages 10 and 20 are saved so that tiles 11 and 21 open. Without a save, a tile past 1
		// stays locked, as tile 2 does below.
		Saved(10, 0, 1);
		Saved(20, 0, 1);
		string[] intros = { "Intro_Bosque2", "Intro_City", "Intro_Ruta" };
		for (int w = 0; w < 3; w++)
		{
			Restart();
			ScoreManagerGlobal g = StageSelect();
			// w * 10 + 1 gives tiles 1, 11 and 21, matched by index to the forest, city and route
			// intros.
			Tile(w * 10 + 1);
			Host.Frames(2);
			Host.Tap(ScreenAt(0.5f, 0.5f));
			Host.Run(0.2f);
			Assert.Equal(new[] { intros[w] }, Device.levelsAsked);
			// Leaving for an intro turns the music flag off.
			Assert.False(g.isSoundMusic);
		}
	}

	[Fact]
	public void ALockedStageStaysLockedAndATapOnlySaysNo()
	{
		StageSelect();
		CasillaSelectLevel c = Tile(2);
		Host.Frames(2);
		Assert.True(c.transform.Find("Lvl_Lock").gameObject.activeSelf);
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Run(0.5f);
		// A locked tile only plays the nope sound, found by its tag.
		Assert.True(GameObject.FindWithTag("nopeSound").audio.isPlaying);
		Assert.Empty(Device.levelsAsked);
	}

	[Fact]
	public void WithAMouseAnOpenStageLoadsOnRelease()
	{
		// Under the mouse path, tile 1 still opens the forest intro and sets sceneToLoad to 1.
		Device.platform = RuntimePlatform.OSXEditor;
		ScoreManagerGlobal g = StageSelect();
		Tile(1);
		Host.Frames(2);
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Run(0.2f);
		Assert.Equal(1, g.sceneToLoad);
		Assert.Equal(new[] { "Intro_Bosque2" }, Device.levelsAsked);
	}

	[Fact]
	public void EachWorldShowsItsTotalOfStars()
	{
		// Totals are summed per world: stages 2 and 9 give 3 + 5 = 8, shown as "08". Stage 25
		// gives the route "04". Nothing saved in 11–20 leaves the city at "00".
		Saved(2, 100, 3);
		Saved(9, 100, 5);
		Saved(25, 100, 4);
		Global();
		TextMesh bosque = Add<TextMesh>(Place("Estrellas1"));
		Add<estrellasStory01>(bosque.gameObject);
		TextMesh ciudad = Add<TextMesh>(Place("Estrellas2"));
		Add<estrellasStory02>(ciudad.gameObject);
		TextMesh ruta = Add<TextMesh>(Place("Estrellas3"));
		Add<estrellasStory03>(ruta.gameObject);
		Host.Frame();
		Assert.Equal("08/50", bosque.text);
		Assert.Equal("00/50", ciudad.text);
		Assert.Equal("04/50", ruta.text);
	}

	// ---- world intros ----

	static AudioSource Jingle() { return Add<AudioSource>(Place("Jingle", "jingle")); }

	[Fact]
	public void TheForestIntroPlaysItsJingleThenLoadsStageOne()
	{
		ScoreManagerGlobal g = Global();
		// The preset 7 must be overwritten, because the forest intro always loads stage 1.
		g.sceneToLoad = 7;
		Jingle();
		GameObject intro = Place("Intro");
		AudioSource forest = Add<AudioSource>(intro);
		Add<BosqueIntromanager>(intro);
		Host.Run(1f);
		Assert.True(forest.isPlaying);
		// With stage two still locked, this tap is ignored. After 11 seconds the jingle is
		// playing, and the load follows within another 1.2.
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Run(10f);
		Assert.Empty(Device.levelsAsked);
		Assert.True(GameObject.FindWithTag("jingle").audio.isPlaying);
		Host.Run(1.2f);
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Equal(1, g.sceneToLoad);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheForestIntroCanBeSkippedOnceStageTwoIsOpen()
	{
		// Saving stage 1 opens stage two, and then a tap skips the intro and loads at once.
		Saved(1, 50, 1);
		ScoreManagerGlobal g = Global();
		Jingle();
		Add<BosqueIntromanager>(Place("Intro")).gameObject.AddComponent<AudioSource>();
		Host.Frames(2);
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Equal(1, g.sceneToLoad);
	}

	[Fact]
	public void TheCityIntroShowsTheGhostOnceThenCanBeSkipped()
	{
		ScoreManagerGlobal g = Global();
		Jingle();
		GameObject intro = Place("Intro");
		Add<AudioSource>(intro);
		Add<CiudadIntromanager>(intro);
		Host.Frame();
		Host.Tap(ScreenAt(0.5f, 0.5f));
		// The first visit to the city intro leads to the ghost power-up screen, with sceneToLoad
		// already 11. After the restart, the intro counts as seen and a tap loads directly.
		Host.Run(2.2f);
		Assert.Equal(new[] { "Nuevo_PWU_Ghost" }, Device.levelsAsked);
		Assert.Equal(11, g.sceneToLoad);
		Restart();
		g = Global();
		Jingle();
		Add<CiudadIntromanager>(Place("Intro")).gameObject.AddComponent<AudioSource>();
		Host.Frame();
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Equal(11, g.sceneToLoad);
	}

	[Fact]
	public void TheRouteIntroShowsTheMagnetOnceThenLoadsTheRoute()
	{
		ScoreManagerGlobal g = Global();
		Jingle();
		Add<RutaIntromanager>(Place("Intro")).gameObject.AddComponent<AudioSource>();
		// The route intro needs no tap. After 2.2 seconds it shows the magnet screen once, and on
		// the next visit it loads stage 21.
		Host.Run(2.2f);
		Assert.Equal(new[] { "Nuevo_PWU_Iman" }, Device.levelsAsked);
		Restart();
		g = Global();
		Jingle();
		Add<RutaIntromanager>(Place("Intro")).gameObject.AddComponent<AudioSource>();
		Host.Run(2.2f);
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Equal(21, g.sceneToLoad);
	}

	[Fact]
	public void TheShortIntrosLoadTheirWorldsFirstStage()
	{
		ScoreManagerGlobal g = Global();
		// BosqueIntro loads stage 1 on its first frame. CiudadIntro waits through five frames for
		// a tap, then loads 11.
		Add<BosqueIntro>(Place("Intro"));
		Host.Frame();
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Equal(1, g.sceneToLoad);
		Restart();
		g = Global();
		Add<CiudadIntro>(Place("Intro"));
		Host.Frames(5);
		Assert.Empty(Device.levelsAsked);
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Equal(11, g.sceneToLoad);
	}

	// ---- results ----

	muestraScores Results(int played, int points, int shoes, int inStage, bool record)
	{
		ScoreManagerGlobal g = Global();
		// The results screen expects the stage after the one played. For example, Results(2, …)
		// sets sceneToLoad to 3.
		g.sceneToLoad = played + 1;
		g.scenePuntuacion = points;
		g.sceneZapasScore = shoes;
		g.sceneMAX = inStage;
		g.newRecord = record;
		return ResultsScene();
	}

	// The results scene, level 4, as it reads the stage's score from the global score manager.
	internal static muestraScores ResultsScene()
	{
		muestraScores m = Add<muestraScores>(Place("Scores"));
		m.estrella1 = Add<Animation>(Place("E1"));
		m.estrella2 = Add<Animation>(Place("E2"));
		m.estrella3 = Add<Animation>(Place("E3"));
		m.estrella4 = Add<Animation>(Place("E4"));
		m.estrella5 = Add<Animation>(Place("E5"));
		// The loop wrap mode keeps a lit star playing, so Lit still reads true after the count
		// ends.
		foreach (Animation a in new[] { m.estrella1, m.estrella2, m.estrella3, m.estrella4, m.estrella5 }) a["estrellas_loop"].wrapMode = WrapMode.Loop;
		m.numZapText = Add<TextMesh>(Place("Zapas"));
		m.puntacionText = Add<TextMesh>(Place("Puntos"));
		m.buttonSig = Btn("Sig", 0.8f, 0.1f);
		m.buttonSelect = Btn("Select", 0.2f, 0.1f);
		m.buttonReset = Btn("Reset", 0.5f, 0.1f);
		m.buttonTwitter = Btn("Twitter", 0.1f, 0.9f);
		m.buttonFacebook = Btn("Facebook", 0.2f, 0.9f);
		m.clickSound = Sound("click");
		m.pointsSound = Sound("points");
		m.zapaSoundSound = Sound("zapa");
		m.estrellaSound = Sound("estrella");
		return m;
	}

	// A button of its pixel size only (a GUITexture of scale 1 covers the screen).
	internal static GUITexture Btn(string name, float x, float y)
	{
		GUITexture t = Button(Place(name), x, y);
		t.transform.localScale = Vector3.zero;
		return t;
	}

	static bool Lit(Animation a) { return a.IsPlaying("estrellas_loop"); }

	[Fact]
	public void TheResultsCountUpGiveStarsAndKeepTheRecord()
	{
		muestraScores m = Results(2, 250, 8, 12, true);
		Host.Frame();
		// The first frame shows zero, and the count reaches 250 within ten seconds. The shoe text
		// pairs shoes with sceneMAX: 8 and 12 give "x 08/12".
		Assert.Equal("0000", m.puntacionText.text);
		Host.Run(10f);
		Assert.Equal("0250", m.puntacionText.text);
		Assert.Equal("x 08/12", m.numZapText.text);
		// 250 points light the third star but not the fourth.
		Assert.True(Lit(m.estrella3));
		Assert.False(Lit(m.estrella4));
		Assert.True(m.buttonSig.enabled && m.buttonReset.enabled && m.buttonSelect.enabled);
		Host.Tap(ScreenAt(0.8f, 0.1f));
		Host.Run(1.2f);
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
		Restart();
		ScoreManagerGlobal g = Global();
		Host.Frame();
		// With a record, stage 2 keeps 250 points and 3 stars. Stage 3 reads 0, which marks it as
		// opened, while stage 4 reads -1, never reached.
		Assert.Equal(250, g.getScore(2));
		Assert.Equal(3, g.getEstrellas(2));
		Assert.Equal(0, g.getScore(3));
		Assert.Equal(-1, g.getScore(4));
	}

	[Fact]
	public void TheScoreShownKeepsFourDigitsWhenTheCountGoesPastIt()
	{
		muestraScores m = Results(1, 998, 20, 20, false);
		Host.Run(10f);
		// The count may step past 998, but the text ends on the score itself with four digits.
		Assert.Equal("0998", m.puntacionText.text);
	}

	[Fact]
	public void AHighScoreLightsAllFiveStarsAndNoScoreStillOne()
	{
		muestraScores m = Results(1, 600, 12, 12, true);
		Host.Run(10f);
		// 600 points light all five stars, and 0 points still light one. Both records are stored:
		// 5 stars for stage 1 and 1 star for stage 3.
		Assert.True(Lit(m.estrella5));
		Restart();
		m = Results(3, 0, 0, 12, true);
		Host.Run(5f);
		Assert.Equal("0000", m.puntacionText.text);
		Assert.Equal("x 00/12", m.numZapText.text);
		Assert.True(Lit(m.estrella1));
		Assert.False(Lit(m.estrella2));
		Restart();
		ScoreManagerGlobal g = Global();
		Host.Frame();
		Assert.Equal(5, g.getEstrellas(1));
		Assert.Equal(1, g.getEstrellas(3));
	}

	[Fact]
	public void WithoutARecordNothingIsSavedAndRetryPlaysTheStageAgain()
	{
		muestraScores m = Results(12, 120, 5, 12, false);
		Host.Run(10f);
		ScoreManagerGlobal g = (ScoreManagerGlobal)Object.FindObjectOfType(typeof(ScoreManagerGlobal));
		// Without a record, stage 12 still reads -1.
		Assert.Equal(-1, g.getScore(12));
		Assert.False(g.newRecord);
		Host.Tap(ScreenAt(0.5f, 0.1f));
		Host.Run(1.2f);
		// Retry sets sceneToLoad back from 13 to the played stage, 12.
		Assert.Equal(12, g.sceneToLoad);
		Assert.Equal(new[] { "Loading" }, Device.levelsAsked);
	}

	[Fact]
	public void WorldSelectGoesToTheWorldOfTheNextStage()
	{
		Device.platform = RuntimePlatform.WindowsEditor;
		// Stage 15 was played, so the next stage is 16, and world select opens the city stages.
		Results(15, 120, 5, 12, false);
		Host.Run(10f);
		Host.Tap(ScreenAt(0.2f, 0.1f));
		Host.Run(1.2f);
		Assert.Equal(new[] { "SelectFaseCity" }, Device.levelsAsked);
	}

	[Fact]
	public void AfterTheLastStageOnlyNextIsOfferedAndItGoesToTheEnding()
	{
		// After stage 30, select and reset are disabled, and next loads "31scene".
		muestraScores m = Results(30, 120, 5, 12, true);
		Host.Run(10f);
		Assert.False(m.buttonSelect.enabled);
		Assert.False(m.buttonReset.enabled);
		Host.Tap(ScreenAt(0.8f, 0.1f));
		Host.Run(1.2f);
		Assert.Equal(new[] { "31scene" }, Device.levelsAsked);
	}

	// ---- power up screens and the ending ----

	[Fact]
	public void EachNewPowerUpScreenUnlocksItThenShowsTheScores()
	{
		ScoreManagerGlobal g = Global();
		// Each power-up scene sets its flag and a sceneToLoad after about five seconds, then asks
		// for the scores scene.
		Add<NewPowerUpmanager>(Place("Turbo"));
		Host.Run(5.1f);
		Assert.True(g.turbo);
		Assert.Equal(6, g.sceneToLoad);
		Assert.Equal(new[] { "ScoresFinalStage" }, Device.levelsAsked);
		Add<NewPowerUpmanagerEscudo>(Place("Escudo"));
		Host.Run(5.1f);
		Assert.True(g.numEscudo);
		Assert.Equal(16, g.sceneToLoad);
		Add<NewPowerUpmanagerFantasma>(Place("Fantasma"));
		Host.Run(5.1f);
		Assert.True(g.numFantasma);
		Assert.Equal(11, g.sceneToLoad);
		Add<NewPowerUpmanagerIman>(Place("Iman"));
		// At 4.9 seconds the magnet screen has not asked for a level yet, so only the three
		// earlier requests exist. It asks by 5.1.
		Host.Run(4.9f);
		Assert.Equal(3, Device.levelsAsked.Count);
		Host.Run(0.2f);
		Assert.True(g.numIman);
		Assert.Equal(21, g.sceneToLoad);
		Restart();
		g = Global();
		Host.Frame();
		// All four power-up flags survive the restart.
		Assert.True(g.turbo && g.numEscudo && g.numFantasma && g.numIman);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheEndingPlaysItsJingleThenTheCredits()
	{
		Jingle();
		Add<FinalScene>(Place("Final"));
		// At 14.9 seconds the jingle is still there and nothing is asked. The credits are asked
		// for by 15.1.
		Host.Run(14.9f);
		Assert.True(GameObject.FindWithTag("jingle").audio != null);
		Assert.Empty(Device.levelsAsked);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Creditos3" }, Device.levelsAsked);
	}
}
