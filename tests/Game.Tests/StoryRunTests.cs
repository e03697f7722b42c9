// A story stage: the runner along its waypoints, the camera on its rail, the stage's score with checkpoints and
// lives, the power up buttons, the tutorials.
using UnityEngine;
using Xunit;

public class StoryRunTests : Stage
{
	/// <summary>
	/// Waypoints sit at z = 5i, so the default path ends at z 70. The tutorial tests raise this
	/// before Scene to make the path long enough for their timings.
	/// </summary>
	int points = 14;		// waypoints five units apart along z

	ScoreManagerGlobal global;
	FoxfRunner fox;
	CameraRunner camRunner;
	Transform node;

	static AudioSource Sound(string name, GameObject parent) { return Add<AudioSource>(Place(name, null, parent)); }

	/// <summary>
	/// A trigger 10 wide and 4 high across the way at height 1, at the given z.
	/// </summary>
	static GameObject Trigger(string name, float z, string tag = null)
	{
		GameObject go = Place(name, tag);
		go.transform.position = new Vector3(0, 1, z);
		go.transform.localScale = new Vector3(10, 4, 1);
		Add<BoxCollider>(go).isTrigger = true;
		return go;
	}

	// The game as the stage select leaves it: the global score manager, the stage to play.
	void Game(int stage = 2)
	{
		// The ScoreManager tag and sceneToLoad are what the loading screen and the stage read.
		GameObject g = Place("ScoreManagerGlobal", "ScoreManager");
		Add<AudioSource>(g);
		global = Add<ScoreManagerGlobal>(g);
		global.sceneToLoad = stage;
	}

	// A shoe to pick up: its trigger with its sound, the PierdeCombo past it and its particles.
	static void Shoe(GameObject zapas, int i, Vector3 at)
	{
		// The shoe's children are placed before Zapatilla is added, so the script finds them when
		// it starts.
		GameObject shoe = Place("Zapa" + i, null, zapas);
		shoe.transform.position = at;
		Add<BoxCollider>(shoe).isTrigger = true;
		Add<AudioSource>(shoe);
		Place("PierdeCombo", null, shoe);
		GameObject particles = Place("ParticulaZ", null, shoe);
		Add<ParticleEmitter>(particles);
		Add<disableParticle>(particles);
		Add<Zapatilla>(shoe);
	}

	// The stage's scene, with twelve shoes on the runner's way and three beside it; its score object becomes the
	// stage's score on the first load only.
	StageScore Scene()
	{
		GameObject zapas = Place("Zapatillas");
		// Twelve shoes sit on the way at z 8, 12, …, 52, and three at x 4 (z 20, 30, 40) off the
		// runner's line, giving the 12/15 in the results.
		for (int i = 0; i < 12; i++) Shoe(zapas, i, new Vector3(0, 1, 8 + 4 * i));
		for (int i = 12; i < 15; i++) Shoe(zapas, i, new Vector3(4, 1, 20 + 10 * (i - 12)));
		GameObject score = Place("StageScore", "falseScore");
		Sound("Audioclip1", score);
		StageScore local = Add<StageScore>(score);
		// Checkpoint 1 is waypoint 6 at z 30 and checkpoint 2 is waypoint 10 at z 50, matching the
		// Check1 and Check2 triggers.
		local.checkPoint1 = 6;
		local.checkPoint2 = 10;

		Add<PauseButton>(Place("Pause", "PAUSE")).enabled = false;
		GameObject sounds = Place("Sounds", "Sounds");
		foreach (string s in new[] { "sTurboIn", "sTurboOut", "sTurboLoop", "finishSound", "crashSound", "estrellado", "estrellado2" }) Sound(s, sounds);
		Place("TurboEffect", "turboEff");
		Place("Boost", "simpleBoost");
		Add<TouchesGestures>(Place("ControlTactil"));
		GameObject ground = Place("Ground");
		ground.transform.position = new Vector3(0, -0.5f, 150);
		ground.transform.localScale = new Vector3(40, 1, 400);
		Add<BoxCollider>(ground);
		GameObject path = Place("PointsToGo");
		// Waypoints are named point001 to point014, with three-digit numbers.
		for (int i = 1; i <= points; i++) Place("point" + i.ToString("000"), null, path).transform.position = new Vector3(0, 0, 5 * i);

		GameObject foxNode = Place("FoxNode", "FoxTag");
		Place("Rail", null, foxNode);
		Place("Trail_prueba", null, foxNode);
		GameObject col = Place("Collision_Node", "FoxCollider", foxNode);
		// The runner's collision node is on layer 8; Crash's wall is on layer 9.
		col.layer = 8;
		Add<CharacterController>(col);
		Add<AudioSource>(Place("fantasmaSound", "fantasmaSound"));
		Add<FoxChocaCon>(col);
		foreach (string s in new[] { "pisadaHierva", "pisadaTierra", "pisadaAsfalto", "pisadaAgua", "pisadaMadera", "jumpSound", "jumpVoiceSound", "deslizSound" }) Sound(s, col);
		Add<AnimationFox>(col);
		Add<Animation>(Place("FoxMalla", "FoxMalla"));
		fox = Add<FoxfRunner>(foxNode);
		fox.speed = 10;
		fox.gravity = 20;
		// node is the collision child, whose z the run loops and Crash track.
		node = col.transform;

		GameObject rail = Place("RailCamera");
		// The camera rail starts at z 5, the first waypoint.
		rail.transform.position = new Vector3(0, 0, 5);
		camRunner = Add<CameraRunner>(rail);
		GameObject follow = Place("CamNode");
		Add<FollowNode>(follow);
		GameObject cam = Place("Main Camera", "MainCamera", follow);
		Add<Camera>(cam);
		Add<Animation>(cam);
		Add<GUITexture>(Place("Cracked", "CrackedScreen"));

		Add<checkPoint1>(Trigger("Check1", 30));
		Add<checkPoint2>(Trigger("Check2", 50));
		return local;
	}

	/// <summary>
	/// Scene tags its score object falseScore, so this lookup succeeds only after a load has made
	/// that object the stage's score.
	/// </summary>
	static StageScore Local() { return (StageScore)GameObject.FindWithTag("ScoreLocal").GetComponent(typeof(StageScore)); }

	// The loading screen, as the stage select or a crash asks for it: it asks for the stage, whose scene comes in then.
	void Load()
	{
		Add<Camera>(Place("Main Camera", "MainCamera"));
		LoadingPrueba lp = Add<LoadingPrueba>(Place("Loading"));
		lp.bosqueAudio = Sound("bosque", lp.gameObject);
		lp.ciudadAudio = Sound("ciudad", lp.gameObject);
		lp.rutaAudio = Sound("ruta", lp.gameObject);
		Device.levelsAsked.Clear();
		// Up to 200 frames wait for the loading screen's single level request, which must name the
		// global's scene. Only then is the stage's scene built, as if that level had loaded.
		for (int i = 0; i < 200 && Device.levelsAsked.Count == 0; i++) Host.Frame();
		Assert.Equal(new[] { global.getStringScene() }, Device.levelsAsked);
		Device.levelsAsked.Clear();
		Scene();
	}

	// Runs until the fox has passed z, or the stage asked for a level.
	void RunTo(float z)
	{
		// The loop is capped at 3000 frames and also stops at any level request, such as the end
		// of the stage or a crash.
		for (int i = 0; i < 3000 && node.position.z < z && Device.levelsAsked.Count == 0; i++) Host.Frame();
	}

	// The fox rides into a wall (of layer 9) a little ahead: it stops there, and the camera runs into it.
	void Crash()
	{
		GameObject wall = Place("Wall");
		wall.layer = 9;
		// The wall stands 3 units ahead; the runner must stop between 1 and 1.01 units short of
		// it. Up to 1200 frames then wait for the reload request.
		wall.transform.position = new Vector3(0, 1, node.position.z + 3);
		wall.transform.localScale = new Vector3(10, 4, 1);
		Add<BoxCollider>(wall);
		for (int i = 0; i < 120 && !fox.placaje; i++) Host.Frame();
		Assert.InRange(node.position.z, wall.transform.position.z - 1.01f, wall.transform.position.z - 1f);
		for (int i = 0; i < 1200 && Device.levelsAsked.Count == 0; i++) Host.Frame();
	}

	// The results after the stage: the shoes taken of those in the stage, and the stars saved.
	static muestraScores Results()
	{
		// The end of a stage asks for level "4".
		Assert.Equal(new[] { "4" }, Device.levelsAsked);
		muestraScores m = StoryTests.ResultsScene();
		Host.Run(10f);
		return m;
	}

	[Fact]
	public void AStageRunToItsEndHandsTheShoesTakenAndItsScoreToTheResults()
	{
		Game();
		Load();
		RunTo(1000);
		Host.Run(2.5f);
		Assert.True(fox.success);
		Assert.Null(GameObject.FindWithTag("ScoreLocal"));
		Assert.Equal(3, global.sceneToLoad);
		muestraScores m = Results();
		Assert.Equal("x 12/15", m.numZapText.text);
		Assert.Equal("0780", m.puntacionText.text);
		// This run scores 780, which gives 4 stars. The next stage, 3, is queued.
		Assert.Equal(780, global.getScore(2));
		Assert.Equal(4, global.getEstrellas(2));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AStageScoreUnderTheSavedOneIsNoRecord()
	{
		GameObject g = Place("ScoreManagerGlobal", "ScoreManager");
		global = Add<ScoreManagerGlobal>(g);
		Host.Frame();
		// A saved 800 is above this run's 780, so the finish is no record.
		global.scenePuntuacion = 800;
		global.writeEstrellas(2, 4);
		global.sceneToLoad = 2;
		Load();
		RunTo(1000);
		Host.Run(2.5f);
		Assert.False(global.newRecord);
		Assert.Equal(3, global.sceneToLoad);
	}

	[Fact]
	public void ACrashRestartsTheStageAtTheLastCheckpointWithItsScoreAndShoes()
	{
		Game();
		Load();
		StageScore local = Local();
		RunTo(32);
		// Passing checkpoint 1 at z 32 stores 210 points.
		Assert.Equal(210, local.check1Puntuacion);
		Crash();
		Assert.Equal(new[] { "2" }, Device.levelsAsked);
		Assert.Equal(1, Device.vibrations);
		// The crash asks for stage "2" again, vibrates once and takes lives from 5 to 4.
		Assert.Equal(4, local.score);
		Load();
		Host.Frame();
		// The second load keeps the first StageScore rather than the new scene's, and restarts at
		// waypoint 6, about z 30, with 210 points.
		Assert.Same(local, Local());
		Assert.Equal(210, local.puntuacion);
		Assert.Equal(6, local.getFirstPoint());
		Assert.InRange(fox.transform.position.z, 29, 31);
		RunTo(1000);
		Host.Run(2.5f);
		muestraScores m = Results();
		Assert.Equal("x 12/15", m.numZapText.text);
		// After the restart the run ends with 420 and 3 stars.
		Assert.Equal("0420", m.puntacionText.text);
		Assert.Equal(3, global.getEstrellas(2));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ACrashBeforeAnyCheckpointRestartsFromTheStartAndLivesRunOut()
	{
		Game();
		Load();
		StageScore local = Local();
		// Each crash before checkpoint 1 costs one life, from 4 down to 0. The stage then restarts
		// at waypoint 1 with its points cleared.
		for (int life = 4; life >= 0; life--)
		{
			RunTo(15);
			Assert.Equal(30, local.puntuacion);
			Crash();
			Assert.Equal(life, local.score);
			Load();
			Host.Frame();
			Assert.Equal(0, local.puntuacion);
			Assert.Equal(1, local.getFirstPoint());
		}
		local.ResetScene();
		Assert.Equal(0, local.score);
	}

	[Fact]
	public void StageFiveUnlocksTheTurboOnItsScreenBeforeItsResultsAndOnlyOnce()
	{
		Game(5);
		Load();
		RunTo(1000);
		Host.Run(2.5f);
		// Stage 5 first shows the turbo screen. After 5.1 seconds it asks for the results scene,
		// unlocks the turbo and queues stage 6.
		Assert.Equal(new[] { "Nuevo_PWU_Turbo" }, Device.levelsAsked);
		Add<NewPowerUpmanager>(Place("NewPowerUp"));		// the turbo screen's scene, loaded
		Host.Run(5.1f);
		Assert.Equal(new[] { "Nuevo_PWU_Turbo", "ScoresFinalStage" }, Device.levelsAsked);
		Assert.True(global.turbo);
		Assert.Equal(6, global.sceneToLoad);
		Load();												// stage 6: a finger held still boosts once the start is over
		Host.Run(2.2f);
		Device.Touch(TouchPhase.Began, ScreenAt(0.5f, 0.5f));
		Host.Frame();
		for (int i = 0; i < 20; i++) { Device.Touch(TouchPhase.Stationary, ScreenAt(0.5f, 0.5f)); Host.Frame(); }
		// In stage 6, a finger held still for 20 frames after the first 2.2 seconds doubles the
		// speed from 10 to 20.
		Assert.Equal(20, fox.speed);
		Restart();											// stage 5 played again in a later run
		Game(5);
		Load();
		RunTo(1000);
		Host.Run(2.5f);
		// Restart keeps the saved prefs, so a second stage 5 goes straight to the results: the
		// turbo screen shows only once.
		Assert.Equal(new[] { "4" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ShoesTakenInARowShowTheComboAndTheShoesPoints()
	{
		Game();
		GameObject combo = PickupTests.Digits("ComboCount", null, "Num_Combo0", "Decenas", "Unidades");
		Add<Renderer>(Place("Combo", null, combo));
		Add<Animation>(combo);
		Add<comboSprites>(combo);
		Add<comboAnim>(combo);
		GameObject plus = PickupTests.Digits("PlusPunt", null, "Num_ComboS0", "Centenas", "Decenas", "Unidades");
		Add<Renderer>(Place("Combos+", null, plus));
		Add<plusSprites>(plus);
		Add<animPlusPunt>(plus);
		Scene();
		Host.Frames(2);
		Assert.Equal("", PickupTests.Shown(combo) + PickupTests.Shown(plus));
		for (int i = 1; i <= 3; i++)
		{
			// Shoes sit at 8 + 4(i − 1) on the way, so reaching z 6 + 4i has taken i shoes. For i
			// = 2 the combo shows 2 and the plus shows 020.
			RunTo(6 + 4 * i);
			Assert.Equal(i.ToString(), PickupTests.Shown(combo));
			Assert.Equal("0" + i + "0", PickupTests.Shown(plus));
			Assert.True(combo.GetComponent<Animation>().IsPlaying("comboCount"));
			Assert.True(combo.transform.Find("Combo").renderer.sharedMaterial.color.a > 0.5f);
			Assert.True(plus.transform.Find("Combos+").renderer.sharedMaterial.color.a > 0.9f);
		}
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheCitysLastStretchThrowsTheFoxUp()
	{
		Game();
		Scene();
		ciudadFinalStage boost = Add<ciudadFinalStage>(Trigger("Final", 20));
		Host.Frames(2);
		// The Final trigger at z 20 doubles the speed from 10 to 20 and throws the runner into a
		// jump.
		RunTo(21);
		Assert.Equal(20, fox.speed);
		Assert.True(fox.saltando);
		fox.changeControls = true;
		boost.powerBoost();
		Assert.True(fox.forceAgacho);
	}

	// ---- power up buttons ----

	[Fact]
	public void APowerUpButtonUsesTheMagnetOncePerStage()
	{
		Game();
		global.numIman = true;
		Scene();
		Add<AudioSource>(Place("click", "clickSound"));
		Add<AudioSource>(Place("back", "backSound"));
		Add<AudioSource>(Place("imanSound", "imanSound"));
		Add<AudioSource>(Place("escudoSound", "escudoSound"));
		GameObject fx = Place("ImanFox", "ImanFox");
		GameObject buttons = Place("Buttons");
		Place("PierdeCombo", null, buttons);
		tactilButtons t = Add<tactilButtons>(buttons);
		// The three buttons sit at viewport x 0.1, 0.2 and 0.3, all at y 0.1, so the tap at (0.2,
		// 0.1) hits B2, the magnet.
		t.button1 = Btn("B1", 0.1f); t.button2 = Btn("B2", 0.2f); t.button3 = Btn("B3", 0.3f);
		t.imanDisable = new Texture(); t.escudoDisable = new Texture(); t.fantasmaDisable = new Texture();
		Add<Iman>(buttons);
		Add<ij>(buttons);
		Host.Frames(3);
		// Before use, button3 shows the disabled shield and button2 has no texture. After the tap,
		// button2 shows the disabled magnet and the stage's magnet is spent.
		Assert.Same(t.escudoDisable, t.button3.texture);
		Assert.Null(t.button2.texture);
		Host.Tap(ScreenAt(0.2f, 0.1f));
		Assert.Empty(Device.errors);
		Assert.True(fox.isIman);
		Assert.False(Local().numIman);
		Assert.Same(t.imanDisable, t.button2.texture);
		Assert.Empty(Device.errors);
	}

	static GUITexture Btn(string name, float x)
	{
		GUITexture t = Button(Place(name), x, 0.1f);
		// With a zero scale, the button's screen size comes only from its pixel inset, 100 by 50
		// pixels.
		t.transform.localScale = Vector3.zero;
		return t;
	}

	// ---- tutorials ----

	Tutorial Tuto(out GameObject move, out GameObject salto, out GameObject desliz)
	{
		GameObject tuto = Place("Tutorial");
		move = Place("PlaneMove", null, tuto);
		salto = Place("PlaneSalto", null, tuto);
		desliz = Place("PlaneDesliz", null, tuto);
		return Add<Tutorial>(tuto);
	}

	[Fact]
	public void TheTutorialShowsSteerThenJumpThenSlide()
	{
		// Sixty waypoints reach z 300, so at speed 10 the run outlasts the tutorial's steps.
		points = 60;
		Game();
		Scene();
		GameObject move, salto, desliz;
		Tutorial t = Tuto(out move, out salto, out desliz);
		Host.Run(3.1f);
		Assert.True(move.activeSelf);
		// Tilting right then left, one frame each, clears the steer step.
		Device.acceleration = new Vector3(0.5f, 0, 0);
		Host.Frame();
		Device.acceleration = new Vector3(-0.5f, 0, 0);
		Host.Frame();
		Device.acceleration = Vector3.zero;
		Assert.False(move.activeSelf);
		Host.Run(12f);
		Assert.True(salto.activeSelf);
		fox.forceSalto = true;
		Host.Frames(3);
		Assert.False(salto.activeSelf);
		Host.Run(5);
		Assert.True(desliz.activeSelf);
		fox.forceAgacho = true;
		Host.Frames(3);
		Assert.False(t.gameObject.activeSelf);
		Assert.False(fox.invalidateBoost);
	}

	[Fact]
	public void TheTutorialGivesTheBoostBackWhenItsLastStepTimesOut()
	{
		points = 80;
		Game();
		Scene();
		GameObject move, salto, desliz;
		Tutorial t = Tuto(out move, out salto, out desliz);
		// After 20 seconds the last step holds the boost back. About 6 seconds later it times out,
		// closes the tutorial and gives the boost back.
		Host.Run(20f);
		Assert.True(fox.invalidateBoost);
		Host.Run(6f);
		Assert.False(t.gameObject.activeSelf);
		Assert.False(fox.invalidateBoost);
	}

	[Fact]
	public void NoTutorialAfterACheckpoint()
	{
		Game();
		Scene();
		Host.Frames(2);
		// A stored checkpoint score means the run restarted past the start, so the tutorial closes
		// itself.
		Local().check1Puntuacion = 30;
		GameObject move, salto, desliz;
		Tutorial t = Tuto(out move, out salto, out desliz);
		Host.Run(4);
		Assert.False(t.gameObject.activeSelf);
	}

	[Fact]
	public void TheEndlessTutorialShowsOnlyInTheFirstTwoRuns()
	{
		Game();
		Scene();
		GameObject unl = Place("ScoreGlobalUNL", "ScoreGlobalUNL");
		scoreGlobalUNL g = Add<scoreGlobalUNL>(unl);
		// With the endless score object inactive, the tutorial hides. With firstTime 3 it hides
		// too; with firstTime 1 it shows and holds the boost back. Each case adds a new
		// TutorialUnl to rerun its start.
		unl.SetActive(false);
		GameObject tuto = Place("TutorialUnl");
		GameObject move = Place("PlaneMove", null, tuto);
		Place("PlaneSalto", null, tuto);
		Place("PlaneDesliz", null, tuto);
		Add<TutorialUnl>(tuto);
		Host.Frames(2);
		Assert.False(tuto.activeSelf);
		unl.SetActive(true);
		g.firstTime = 3;
		tuto.SetActive(true);
		Add<TutorialUnl>(tuto);
		Host.Frames(2);
		Assert.False(tuto.activeSelf);
		g.firstTime = 1;
		tuto.SetActive(true);
		Add<TutorialUnl>(tuto);
		Host.Run(3.1f);
		Assert.True(move.activeSelf);
		Assert.True(fox.invalidateBoost);
	}

	[Fact]
	public void TutorialStopsUnlockSteerThenJumpThenSlide()
	{
		Game();
		Scene();
		pauseForTuto01[] stops = new pauseForTuto01[3];
		for (int i = 0; i < 3; i++)
		{
			// Stops sit at z 32, 40 and 48, numbered 1 to 3. Each one passed releases one control:
			// steer, then jump, then slide.
			stops[i] = Add<pauseForTuto01>(Trigger("Tuto" + (i + 1), 32 + 8 * i));
			stops[i].num = i + 1;
			stops[i].target = stops[i].transform;
		}
		Host.Frames(2);
		Assert.True(fox.invalidateControlls && fox.invalidateSalto && fox.invalidateAgacho);
		RunTo(33);
		Host.Run(1.5f);
		Assert.False(fox.invalidateControlls);
		Assert.True(fox.invalidateSalto && fox.invalidateAgacho);
		RunTo(41);
		Host.Run(1.5f);
		Assert.False(fox.invalidateSalto);
		Assert.True(fox.invalidateAgacho);
		RunTo(49);
		Host.Run(1.5f);
		Assert.False(fox.invalidateAgacho);
		// After the last stop, time runs at normal speed again.
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AnIntroSignStopsTheRunUntilAKeyAndAnEmptyStretchAsksForTheTutorial()
	{
		Game();
		Scene();
		GameObject message = Place("Message");
		message.SetActive(false);
		Add<Intro>(Trigger("Intro", 15)).message = message;
		GameObject unl = Place("ScoreGlobalUNL", "ScoreGlobalUNL");
		scoreGlobalUNL g = Add<scoreGlobalUNL>(unl);
		Add<removeEmpty>(Trigger("Empty", 12));
		Host.Frames(2);
		// shouldTuto is cleared after start-up, so the Empty trigger at z 12 is what sets it back
		// to 1.
		g.shouldTuto = 0;
		RunTo(16);
		Assert.Equal(1, g.shouldTuto);
		Host.Frames(30);
		Assert.True(message.activeSelf);
		// The Intro trigger at z 15 shows its message and nearly stops time until Space is
		// pressed.
		Assert.True(Time.timeScale < 0.01f);
		Device.KeyDown(KeyCode.Space);
		Host.Frames(2);
		Assert.False(message.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}
}
