// The endless run: FoxfRunnerUnl on the rail, CameraRunnerUnl following it, RandomLevel02 laying the track ahead,
// the distance shown, the energy (EnergyUnl, Energy), a crash to an extra life or the die window, and the other
// track builders (TrackBuilder, ur, LevelGenerator).
using System;
using UnityEngine;
using Xunit;

// The endless scene as the run starts: the objects its scripts look up by name, tag or field.
public abstract class RunStage : Stage
{
	/// <summary>
	/// Length of every track piece along z; the runner starts at L / 2 = 20, and the point checks
	/// use multiples such as 11 * L = 440.
	/// </summary>
	protected const float L = 40f;
	protected scoreGlobalUNL global;
	protected FoxfRunnerUnl fox;
	protected CameraRunnerUnl railCam;
	protected EnergyUnl energy;
	protected Transform body;
	/// <summary>
	/// Reads whatever object railCam.gameOver holds at the time, so it follows the piñata test's
	/// swap.
	/// </summary>
	protected Camera gameOver => railCam.gameOver.camera;
	protected GameObject crackedScreen;
	protected DieWindow die;
	protected extralifeSingleUse extraLife;
	protected TextMesh distanceText;
	protected GameObject baseTracks;

	protected static GameObject Sound(string name, string tag = null, GameObject parent = null)
	{
		GameObject go = Place(name, tag, parent);
		Add<AudioSource>(go);
		return go;
	}

	// A straight piece of track: start ref1, centre refcentro, end ref2, the power-up spot DUMMYPU, and a floor to ride on.
	protected static GameObject Piece(string tag, GameObject parent)
	{
		GameObject p = Place(tag, tag, parent);
		Place("ref1", null, p);
		Place("refcentro", null, p).transform.localPosition = new Vector3(0, 0, L / 2);
		Place("ref2", null, p).transform.localPosition = new Vector3(0, 0, L);
		Place("DUMMYPU", null, p).transform.localPosition = new Vector3(0, 1, L / 2);
		BoxCollider floor = Add<BoxCollider>(p);
		// The floor spans z 0 to L and y -1 to 0 and is 30 wide, so its top at y 0 runs under the
		// whole piece.
		floor.center = new Vector3(0, -0.5f, L / 2);
		floor.size = new Vector3(30, 1, L);
		return p;
	}

	// The stock of pieces the builders take from, under "baseTracks".
	protected static GameObject Pieces(params string[] tags)
	{
		GameObject baseTracks = Place("baseTracks", "baseTracks");
		foreach (string t in tags) Piece(t, baseTracks);
		// Ten each of bs01, bs02 and bs03 give 30 pieces besides one of each tag passed.
		for (int i = 0; i < 10; i++) { Piece("bs01", baseTracks); Piece("bs02", baseTracks); Piece("bs03", baseTracks); }
		return baseTracks;
	}

	protected static CameraRunnerUnl RailCam()
	{
		CameraRunnerUnl cam = Add<CameraRunnerUnl>(Place("RailCamera", "RailCam"));
		GameObject over = Place("gameOver");
		// The game-over camera starts off; tests wait for it to come on after a crash.
		Add<Camera>(over).enabled = false;
		cam.gameOver = over;
		return cam;
	}

	protected void Scene(bool mobile = true, float energySeconds = 1f, int lives = 0)
	{
		if (!mobile) Device.platform = RuntimePlatform.WindowsEditor;
		PlayerPrefs.SetInt("numextraLifePU", lives);
		global = EndlessWorldsTests.Global();
		Add<Animation>(Place("completed", "MCompleted"));
		GameObject cam = Place("gameCam", "gameCam");
		Add<Camera>(cam);
		Add<Animation>(cam);
		GameObject sounds = Place("Sounds", "Sounds");
		foreach (string s in new[] { "sTurboIn", "sTurboOut", "sTurboLoop", "finishSound", "crashSound", "estrellado", "estrellado2", "boostSound" })
			Sound(s, null, sounds);
		foreach (string t in new[] { "fantasmaSound", "lowEnergy1", "energyFox1", "energyFox2", "clickSound" }) Sound(t, t);
		Place("turboEff", "turboEff");
		Place("simpleBoost", "simpleBoost");
		Place("controlsChange", "controlsChange");
		Place("GUI_ingame", "GUI_ingame");
		Add<Camera>(Place("GUICam", "GUICam"));
		extraLife = Add<extralifeSingleUse>(Place("extralife", "extralife"));
		extraLife.pauseCollider = Add<BoxCollider>(Place("extraButton", null, extraLife.gameObject));
		extraLife.pauseCollider.transform.position = new Vector3(0, 0, 5);
		extraLife.mText = Add<TextMesh>(extraLife.gameObject);
		EndlessWorldsTests.Fill(extraLife);
		Add<Camera>(Place("galeriCam", "galeriCam"));
		Add<MenuGUI>(Place("GUI_menu", "GUI_menu")).enabled = false;
		GameObject plus = Place("PlusPunt", "PlusPunt");
		Add<coinsCount>(plus).mText = Add<TextMesh>(plus);

		// The runner's node sits at z L / 2 = 20, the centre of the first piece; its collision
		// body sits a unit above, on layer 8.
		GameObject node = Place("FoxNode", "FoxTag");
		node.transform.position = new Vector3(0, 0, L / 2);
		Place("Rail", null, node);
		GameObject col = Place("Collision_Node", "FoxCollider", node);
		col.layer = 8;
		col.transform.localPosition = new Vector3(0, 1, 0);
		body = col.transform;
		Add<CharacterController>(col);
		AnimationFoxUnl anim = Add<AnimationFoxUnl>(col);
		anim.nicoAnim = Add<Animation>(Place("nico"));
		anim.biciAnim = Add<Animation>(Place("bici"));
		Add<FoxChocaCon>(col);
		fox = Add<FoxfRunnerUnl>(node);
		fox.speed = 20;
		fox.gravity = 30;
		Add<TouchesGestures>(Place("ControlTactil"));

		railCam = RailCam();
		crackedScreen = Place("CrackedScreen", "CrackedScreen");
		die = Add<DieWindow>(crackedScreen);
		die.distText = Add<UILabel>(Place("distText", null, crackedScreen));
		die.coinsText = Add<UILabel>(Place("coinsText", null, crackedScreen));
		die.loading = Add<Animation>(Place("loading"));
		Add<MeshRenderer>(die.loading.gameObject);
		die.pauseScript = Add<pauseMenuUNL>(Place("pause"));
		die.pauseScript.enabled = false;
		EndlessWorldsTests.Fill(die);

		energy = Add<EnergyUnl>(Place("energy", "Energy"));
		energy.seconds = energySeconds;
		Add<MeshRenderer>(Place("BarraEnergy", "BarraEnergy"));
		DistanceRunned distance = Add<DistanceRunned>(Place("distance"));
		distance.mText = distanceText = Add<TextMesh>(distance.gameObject);

		baseTracks = Pieces("emptyTrack", "emptyTUTO", "emptyCasas", "emptyCasas2", "emptyCiudad", "emptyParque", "ST01", "ST02", "ST03");
		GameObject generator = Place("generator", "generator");
		Add<ScoreLocalUnl>(generator);
		Add<RandomLevel02>(generator);
		// The generator is added last, after the pieces and the rail camera; one frame later
		// Points() is expected to be 21.
		Host.Frame();
	}

	// The tap to play, as the menu (MenuGUI.unlButton) starts the run's parts.
	protected void Go()
	{
		// Starts the energy coroutine, then the runner, then the rail camera, the order the menu
		// starts them in.
		energy.StartCoroutine(energy._Start());
		fox._Start();
		railCam._Start();
	}

	// Runs until the condition holds, for a few seconds at most.
	protected static void RunUntil(Func<bool> done, float seconds = 10f)
	{
		// done is checked before each frame, so nothing runs if it already holds. If it never
		// holds, the loop ends at the limit without failing and leaves the caller's asserts to
		// report it.
		for (float t = 0; t < seconds && !done(); t += Host.FrameTime) Host.Frame();
	}

	// An obstacle met on the way tackles the rider, as the obstacles' triggers do.
	protected void Crash()
	{
		fox.placaje = true;
		RunUntil(() => Time.timeScale < 1);
	}

	protected static int Points() { return GameObject.Find("PointsToGo").transform.childCount; }
}

public class EndlessRunTests : RunStage
{
	[Fact]
	public void TheRunnerRidesTheTrackAndTheDistanceIsShown()
	{
		Scene();
		Go();
		Host.Run(4f);
		// Four seconds at speed 20 cover at most 80 units; the test asks for more than 50 past the
		// start, which means z > 70.
		Assert.True(body.position.z > L / 2 + 50, "runner at " + body.position);
		Assert.True(railCam.distanceRunned > 50, "distance " + railCam.distanceRunned);
		Assert.Equal(((int)railCam.distanceRunned).ToString("00000"), distanceText.text);
		Assert.True(railCam.currentNumPoint > 2);
		Assert.Equal(Device.errors.ToArray(), new string[0]);
	}

	[Fact]
	public void TheTrackIsLaidAheadAndTheSpeedRisesAtEachNewStretch()
	{
		Scene();
		Assert.Equal(21, Points());
		Assert.Equal(11 * L, GameObject.Find("PointsToGo").transform.Find("point021").position.z);
		Go();
		// Allows up to 20 s to reach point 17, then 4 s more: the test expects 43 points, 22 more
		// than at the start, and speed up from 20 to 23.
		RunUntil(() => railCam.currentNumPoint == 17, 20f);
		Host.Run(4f);
		Assert.Equal(43, Points());
		Assert.Equal(23f, fox.speed);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ACrashWithAnExtraLifeOwnedIsRiddenThroughWhenTheButtonIsTapped()
	{
		Scene(lives: 1);
		Go();
		Host.Run(2f);
		Crash();
		Assert.True(extraLife.gameObject.activeSelf);
		Host.Tap(Host.ScreenPoint(GameObject.FindWithTag("GUICam").camera, extraLife.pauseCollider.transform.position));
		Host.Run(1f);
		Assert.False(fox.placaje);
		// The life is spent and the tackle cleared; over the next second the body covers more than
		// 15 units, with no die window or game-over camera.
		Assert.Equal(0, global.numextraLifePU);
		float z = body.position.z;
		Host.Run(1f);
		Assert.True(body.position.z > z + 15);
		Assert.False(die.isDie);
		Assert.False(gameOver.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ACrashWithoutAnExtraLifeOpensTheDieWindowWithTheDistance()
	{
		Scene();
		Go();
		Host.Run(3f);
		Crash();
		RunUntil(() => gameOver.enabled);
		Assert.False(die.isDie);
		// die.isDie is false while the game-over camera is on, and it is expected true three
		// frames after the camera is turned off.
		gameOver.enabled = false;
		Host.Frames(3);
		Assert.True(die.isDie);
		int run = (int)railCam.distanceRunned;
		// The distance follows "0.0" in the die window, so a run of 57 reads 0.057; the same whole
		// number is saved as maxDistance01 and in its preference.
		Assert.Equal("0.0" + run, die.distText.text);
		Assert.Equal(run, global.maxDistance01);
		Assert.Equal(run, PlayerPrefs.GetInt("maxDistance01UNL"));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheEnergyDrainsAndAtZeroTheRiderCollapses()
	{
		// At 0.05 s per unit, 3 s cost about 60 units, hence 35 to 45 and a bar between 0.3 and
		// 0.45 wide; by 5.5 s energy is 0, the rider is tackled and exahustion is set.
		Scene(energySeconds: 0.05f);
		Go();
		Host.Run(3f);
		Assert.InRange(energy.energy, 35, 45);
		Assert.InRange(GameObject.FindWithTag("BarraEnergy").transform.localScale.x, 0.3f, 0.45f);
		Host.Run(0.5f);
		Assert.True(GameObject.FindWithTag("lowEnergy1").audio.isPlaying);
		Host.Run(2f);
		Assert.Equal(0, energy.energy);
		Assert.True(fox.placaje);
		Assert.True(global.exahustion);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ADrinkFillsTheEnergyAndHoldsItWhileItLasts()
	{
		Scene(energySeconds: 0.05f);
		Go();
		Host.Run(2f);
		// With the drink on, energy set to 100 stays there for 2 s; once it is off, one second at
		// 0.05 s per unit takes it below 90.
		energy.setUpBebidaPU();
		energy.energy = 100;
		Host.Run(2f);
		Assert.Equal(100, energy.energy);
		energy.setDownBebidaPU();
		Host.Run(1f);
		Assert.True(energy.energy < 90);
	}

	[Fact]
	public void AfterAnExtraLifeTheEnergyIsFullAndDrainsAtItsOwnPace()
	{
		Scene(energySeconds: 2f, lives: 1);
		Go();
		// Waits for the first unit drained, so the refill to 100 after the extra life can be seen.
		RunUntil(() => energy.energy < 100);
		Crash();
		Host.Tap(Host.ScreenPoint(GameObject.FindWithTag("GUICam").camera, extraLife.pauseCollider.transform.position));
		Host.Run(0.5f);
		Assert.Equal(100, energy.energy);
		// At 2 s per unit, ten seconds cost about 5, hence 94 to 96.
		Host.Run(10f);
		Assert.InRange(energy.energy, 94, 96);
	}

	[Fact]
	public void TheStoryEnergyDrainsToACollapseWithoutABarPlaced()
	{
		// Sets up the story Energy with its tagged sounds, a disabled FoxfRunner and no
		// BarraEnergy object. At 0.05 s per unit, 2 s leave about 60, and 5.5 s leave 0 with the
		// runner tackled.
		Add<AudioSource>(Place("low", "lowEnergy1"));
		Add<AudioSource>(Place("e1", "energyFox1"));
		Add<AudioSource>(Place("e2", "energyFox2"));
		FoxfRunner runner = Add<FoxfRunner>(Place("FoxNode", "FoxTag"));
		runner.enabled = false;
		Energy e = Add<Energy>(Place("energy"));
		e.seconds = 0.05f;
		Host.Run(2f);
		Assert.InRange(e.energy, 55, 65);
		Host.Run(3.5f);
		Assert.Equal(0, e.energy);
		Assert.True(runner.placaje);
		Assert.Empty(Device.errors);
	}

	// The other track builders lay the same ten pieces after the empty start when placed.
	static void Built<T>(bool speedPieceAtEight) where T : MonoBehaviour
	{
		// The stock holds the plain empty piece, two speed pieces and the bs pieces, beside a rail
		// camera.
		Pieces("emptyTrack", "emptySpeed", "emptySpeed2");
		RailCam();
		Add<T>(Place("generator", "generator"));
		// The same start as the run scene: 21 points, with point021 at 440.
		Assert.Equal(21, Points());
		Assert.Equal(11 * L, GameObject.Find("PointsToGo").transform.Find("point021").position.z);
		// When asked, the check requires the emptySpeed piece to start at 8 * L = 320.
		if (speedPieceAtEight) Assert.Equal(8 * L, GameObject.FindWithTag("emptySpeed").transform.position.z);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TrackBuilderLaysTheTrackWithASpeedStretch() { Built<TrackBuilder>(true); }

	[Fact]
	public void UrLaysTheTrackWithASpeedStretch() { Built<ur>(true); }

	[Fact]
	public void LevelGeneratorLaysTheTrackFromThePlainPieces() { Built<LevelGenerator>(false); }
}
