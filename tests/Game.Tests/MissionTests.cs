// Endless-mode missions: the mission screens show the three active missions, the run counts their progress,
// and a completed mission pays and is replaced by the next.
using System.Reflection;
using UnityEngine;
using Xunit;

// What the endless scenes hold for these jobs: the translator, the saved state (scoreGlobalUNL) and the
// "mission completed" logo.
public abstract class UnlStage : Stage
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with the translator placed
	/// before any of its own objects.
	/// </summary>
	protected UnlStage() { Translator(); }

	static void Translator() { Add<Translate>(Place("00_GameGlobal", "GameGlobal")); }

	// The game started again: its saved prefs kept, its first scene with the translator.
	protected static void NewRun() { Restart(); Translator(); }

	/// <summary>
	/// The saved state; tests change its active missions and counters before building the scripts
	/// that read it.
	/// </summary>
	protected static scoreGlobalUNL Global() { return Add<scoreGlobalUNL>(Place("ScoreGlobalUNL", "ScoreGlobalUNL")); }

	/// <summary>
	/// The completed-mission logo, found by tag MCompleted; tests check that its animation plays
	/// when a mission completes.
	/// </summary>
	protected static Animation Logo() { return Add<Animation>(Place("MCompleted", "MCompleted")); }

	/// <summary>
	/// num is an index into missionsArray, for example Mission(g, 1) is the entry the fifty-coin
	/// test completes.
	/// </summary>
	protected static genericMision Mission(scoreGlobalUNL g, int num) { return (genericMision)g.missionsArray[num]; }

	// Gives each empty public field of a script (labels, text meshes, renderers, objects...) an object of its own.
	protected static T Fill<T>(T script) where T : Component
	{
		// GetFields() with no binding flags returns only public fields, so private fields are
		// never filled.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			// Fields already set are kept, and a scoreGlobalUNL field is left null here.
			if (f.GetValue(script) != null || f.FieldType == typeof(scoreGlobalUNL)) continue;
			// A GameObject field gets a new child of the script's object, named after the field.
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Place(f.Name, null, script.gameObject));
			else if (f.FieldType == typeof(Material)) f.SetValue(script, new Material());
			else if (typeof(Component).IsAssignableFrom(f.FieldType))
			{
				GameObject go = Place(f.Name, null, script.gameObject);
				// A TextMesh child gets a MeshRenderer first, which the mission tests read through
				// renderer.enabled; fields whose type is neither GameObject, Material nor a
				// Component are left as they are.
				if (f.FieldType == typeof(TextMesh)) Add<MeshRenderer>(go);
				f.SetValue(script, go.AddComponent(f.FieldType));
			}
		}
		return script;
	}

	// A script whose Awake reads its fields: added to an inactive object, filled, then woken.
	protected static T Woken<T>(string name, string tag = null) where T : Component
	{
		GameObject go = Place(name, tag);
		// Unity runs Awake when an object first becomes active, so keeping it inactive holds Awake
		// back until Fill has set every field; SetActive(true) then wakes the script.
		go.SetActive(false);
		T script = Fill(Add<T>(go));
		go.SetActive(true);
		return script;
	}

	/// <summary>
	/// Puts a collider at (0, 0, 10); the tests then tap the screen centre to hit it.
	/// </summary>
	protected static void Ahead(Collider c) { c.transform.position = new Vector3(0, 0, 10); }
}

public class MissionTests : UnlStage
{
	/// <summary>
	/// MissionsTexts sits beside setUpMissions, and Fill gives setUpMissions each label, text mesh,
	/// renderer and material it reads.
	/// </summary>
	setUpMissions Screen()
	{
		GameObject menu = Place("missions");
		Add<MissionsTexts>(menu);
		return Fill(Add<setUpMissions>(menu));
	}

	[Fact]
	public void MissionScreenShowsTheThreeActiveMissionsWithProgressAndDifficulty()
	{
		scoreGlobalUNL g = Global();
		// 20 coins already counted on the second active mission show on its third line, while the
		// first mission, with nothing counted, shows an empty third line.
		g.activeM2.numCompletado = 20;
		setUpMissions s = Screen();
		Host.Frames(2);
		Assert.Equal("Ride 500 meters in a\nsingle race", s.m1Line1.text);
		Assert.Equal("Collect 50 coins in a\nsingle race", s.m2Line1.text);
		Assert.Equal("you have 20", s.m2Line3.text);
		Assert.Equal("", s.m1Line3.text);
		Assert.Equal("Collect 10 ice creams\nin a race", s.m3Line1.text);
		Assert.Same(s.mat1, s.render1.material);
		Assert.False(s.challenge1Line1CKF.renderer.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void InJapaneseTheMissionsShowOnTheTextMeshesAndTheLabelsHide()
	{
		// With the system language Japanese, the labels are disabled and the text meshes carry the
		// text, at character size 0.7 and with a font set.
		Device.systemLanguage = SystemLanguage.Japanese;
		Global();
		setUpMissions s = Screen();
		Host.Frames(2);
		Assert.False(s.m1Line1.enabled);
		Assert.Equal(0.7f, s.challenge1Line1CKF.characterSize);
		Assert.NotNull(s.challenge3Line2CKF.font);
		Assert.Equal("シングルレースで\n500メートル走る", s.challenge1Line1CKF.text);
		Assert.Empty(Device.errors);
	}

	coinsCount Coins(scoreGlobalUNL g)
	{
		// The logo is placed before the coin counter, and four frames let the counter start with
		// the saved state in place.
		Logo();
		coinsCount c = Add<coinsCount>(Place("PlusPunt", "PlusPunt"));
		c.mText = Add<TextMesh>(Place("coinsText"));
		Host.Frames(4);
		return c;
	}

	[Fact]
	public void FiftyCoinsInARaceCompleteMissionOneAndTheNextTakesItsPlace()
	{
		scoreGlobalUNL g = Global();
		coinsCount c = Coins(g);
		// 50 coins meet the second active mission's goal: within 1.2 s entry 1 of missionsArray
		// has estado 2, activeM2 becomes mission 3 with estado 1, and activeM1 stays mission 0.
		c.coins = 50;
		Host.Run(1.2f);
		Assert.Equal("50", c.mText.text);
		Assert.Equal(2, Mission(g, 1).estado);
		Assert.Equal(3, g.activeM2.num);
		Assert.Equal(1, g.activeM2.estado);
		Assert.Equal(0, g.activeM1.num);
		Assert.True(GameObject.FindWithTag("MCompleted").animation.isPlaying);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void CoinsShortOfTheGoalOrTakenWithTheDieWindowUpCompleteNothing()
	{
		scoreGlobalUNL g = Global();
		coinsCount c = Coins(g);
		// 49 coins are counted without completing; with dieWin set, even 60 coins leave activeM2
		// on mission 1 and entry 1's estado at 1.
		c.coins = 49;
		Host.Run(1.2f);
		Assert.Equal(49, g.activeM2.numCompletado);
		g.dieWin = true;
		c.coins = 60;
		Host.Run(1.2f);
		Assert.Equal(1, g.activeM2.num);
		Assert.Equal(1, Mission(g, 1).estado);
	}

	ScoreLocalUnl Shoes()
	{
		Logo();
		ScoreLocalUnl s = Add<ScoreLocalUnl>(Place("generator", "generator"));
		Host.Frames(4);
		return s;
	}

	[Fact]
	public void TenIceCreamsCompleteMissionTwo()
	{
		scoreGlobalUNL g = Global();
		// numImanPU set on the saved state shows up on the local score once it has started.
		g.numImanPU = 2;
		ScoreLocalUnl s = Shoes();
		Assert.Equal(2, s.numImanPU);
		// Ten on the shoes counter complete entry 2, and activeM3 becomes mission 3.
		s.shoes = 10;
		Host.Run(1.2f);
		Assert.Equal(3, g.activeM3.num);
		Assert.Equal(2, Mission(g, 2).estado);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheMonthlyIceCreamMissionPaysExtraLivesAndIsSaved()
	{
		scoreGlobalUNL g = Global();
		// The current monthly mission is set back to estado 0 and entry 1 of missionsMonthlyArray
		// made active with estado 1, so 45 shoes complete it.
		g.activeMonthly.estado = 0;
		g.activeMonthly = (genericMision)g.missionsMonthlyArray[1];
		g.activeMonthly.estado = 1;
		ScoreLocalUnl s = Shoes();
		s.shoes = 45;
		Host.Run(1.2f);
		Assert.Equal(2, g.activeMonthly.estado);
		// Completing it raises numextraLifePU to 4 both in memory and in PlayerPrefs, and saves
		// the mission's estado 2 under M102estado.
		Assert.Equal(4, g.numextraLifePU);
		Assert.Equal(4, PlayerPrefs.GetInt("numextraLifePU"));
		Assert.Equal(2, PlayerPrefs.GetInt("M102estado"));
	}

	[Fact]
	public void InANewMonthItsOwnMissionIsTheActiveMonthlyOne()
	{
		// Saved by last month's runs: every month's state, an older month still open.
		int month = System.DateTime.Now.Month, stale = month < 12 ? 12 : 11;
		// Keys run from M101estado to M112estado; stale is 12, or 11 when the current month is
		// December, so it never equals the current month. In May, for example, M112estado is 1 and
		// all the others 0, and the active monthly mission must still come out as 105 with estado
		// 1.
		for (int m = 1; m <= 12; m++) PlayerPrefs.SetInt("M" + (100 + m) + "estado", m == stale ? 1 : 0);
		scoreGlobalUNL g = Global();
		Assert.Equal(100 + month, g.activeMonthly.num);
		Assert.Equal(1, g.activeMonthly.estado);
	}

	// The endless run as MenuGUI starts it (camR._Start()): the rail camera runs along the track's points.
	CameraRunnerUnl Run(scoreGlobalUNL g, float speed)
	{
		// Everything the rail camera and runner look up by tag or name is placed before the first
		// frame: logo, local score, coin counter, extralife, gameCam, CrackedScreen and the three
		// crash sounds under Sounds.
		Logo();
		Add<ScoreLocalUnl>(Place("generator", "generator"));
		Add<coinsCount>(Place("PlusPunt", "PlusPunt")).mText = Add<TextMesh>(Place("coinsText"));
		Place("extralife", "extralife");
		Add<Animation>(Place("gameCam", "gameCam"));
		Place("CrackedScreen", "CrackedScreen");
		GameObject sounds = Place("Sounds", "Sounds");
		foreach (string n in new[] { "crashSound", "estrellado", "estrellado2" }) Add<AudioSource>(Place(n, null, sounds));
		// FoxfRunnerUnl stays disabled; only its speed is set.
		FoxfRunnerUnl fox = Add<FoxfRunnerUnl>(Place("FoxNode"));
		fox.enabled = false;
		fox.speed = speed;
		Add<CharacterController>(Place("FoxCollider", "FoxCollider"));
		Place("Rail");
		GameObject points = Place("PointsToGo");
		Place("point001", null, points);
		// The second point lies 100000 units down z, far beyond the distances these tests run.
		Place("point002", null, points).transform.position = new Vector3(0, 0, 100000);
		CameraRunnerUnl cam = Add<CameraRunnerUnl>(Place("RailCam", "RailCam"));
		Place("Collision_Node", null, cam.gameObject);
		Host.Frame();
		// allocatePoints runs after one frame, then _Start begins the run in the same way as
		// MenuGUI's camR._Start().
		cam.allocatePoints();
		cam._Start();
		return cam;
	}

	[Fact]
	public void RidingFiveHundredMetresCompletesMissionZero()
	{
		scoreGlobalUNL g = Global();
		// With 300 preset on the first mission, after 3 s it is still mission 0 with a count from
		// 100 to 499; after 7 s in all the camera has passed 500, entry 0 is completed and
		// activeM1 becomes mission 3.
		g.activeM1.numCompletado = 300;
		CameraRunnerUnl cam = Run(g, 100);
		Host.Run(3);
		Assert.Equal(0, g.activeM1.num);
		Assert.InRange(g.activeM1.numCompletado, 100, 499);
		Host.Run(4);
		Assert.True(cam.distanceRunned > 500);
		Assert.Equal(3, g.activeM1.num);
		Assert.Equal(2, Mission(g, 0).estado);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void RidingWithoutCoinsCountsOnlyWhileNoCoinIsTaken()
	{
		scoreGlobalUNL g = Global();
		// Entry 17 becomes the third active mission: taking a single coin drops its count to at
		// most 100, and 10 more seconds complete it.
		g.activeM3 = Mission(g, 17);
		g.activeM3.estado = 1;
		CameraRunnerUnl cam = Run(g, 100);
		Host.Run(4);
		Assert.InRange(g.activeM3.numCompletado, 200, 899);
		GameObject.FindWithTag("PlusPunt").GetComponent<coinsCount>().coins = 1;
		Host.Run(1.1f);
		Assert.InRange(g.activeM3.numCompletado, 0, 100);
		Host.Run(10);
		Assert.Equal(2, Mission(g, 17).estado);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void DieWindowShowsTheMonthlyMissionWithItsRewardAndCheck()
	{
		scoreGlobalUNL g = Global();
		Add<MissionsTexts>(Place("generator", "generator"));
		// Entry 0 of the monthly array, already completed at 5100, shows its text, that count, a
		// 1000-coin reward and the check object.
		g.activeMonthly = (genericMision)g.missionsMonthlyArray[0];
		g.activeMonthly.estado = 2;
		g.activeMonthly.numCompletado = 5100;
		Host.Frame();
		monthlyDieWindow w = Woken<monthlyDieWindow>("monthly");
		Host.Run(0.2f);
		Assert.Equal("Run over 5000 meters\nin a single race", w.text04.text);
		Assert.Equal("you have 5100", w.text04_sub.text);
		Assert.Equal("reward : 1000 coins", w.text04_sub_regard.text);
		Assert.True(w.mCheckMonthly.activeSelf);
		Assert.Empty(Device.errors);
	}

	missionScreen Missions(scoreGlobalUNL g)
	{
		Add<MissionsTexts>(Place("generator", "generator"));
		Add<AudioSource>(Place("backSound", "backSound"));
		// missionScreen is woken only after its fields are filled, and its continue collider is
		// then moved ahead to z 10.
		missionScreen m = Woken<missionScreen>("missionScreen");
		Ahead(m.mContinueCollider);
		Host.Frames(2);
		return m;
	}

	[Fact]
	public void MenuMissionScreenShowsMissionsRewardsAndClosesOnContinue()
	{
		scoreGlobalUNL g = Global();
		g.activeM1.numCompletado = 120;
		Camera menuCam = Add<Camera>(Place("menuCam"));
		missionScreen m = Missions(g);
		// Turning storeCam on opens the screen: the menu camera goes off and storeChild becomes
		// active.
		m.storeCam.enabled = true;
		Host.Frame();
		Assert.False(menuCam.enabled);
		Assert.True(m.storeChild.activeSelf);
		Assert.Equal("Ride 500 meters in a\nsingle race", m.text01.text);
		Assert.Equal("you have 120", m.text01_sub.text);
		Assert.Null(m.text02_sub.text);
		Assert.Equal("reward: 100", m.text03_sub_regard.text);
		Assert.StartsWith("reward : ", m.text04_sub_regard.text);
		// A centre tap right away leaves the screen open; the same tap after 0.5 s closes it and
		// brings the menu camera back.
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Assert.True(m.storeCam.enabled);
		Host.Run(0.5f);
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Frame();
		Assert.False(m.storeCam.enabled);
		Assert.True(menuCam.enabled);
		Assert.False(m.storeChild.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EscapeClosesTheMissionScreen()
	{
		missionScreen m = Missions(Global());
		m.storeCam.enabled = true;
		Host.Frame();
		// An Escape key up closes it too and plays the sound tagged backSound.
		Device.KeyUp(KeyCode.Escape);
		Host.Frames(2);
		Assert.False(m.storeCam.enabled);
		Assert.True(GameObject.FindWithTag("backSound").audio.isPlaying);
	}

	[Fact]
	public void MissionsPopUpOpensOverTheOtherCamerasAndClosesOnBack()
	{
		Global();
		Camera gameCam = Add<Camera>(Place("gameCamera"));
		// Opening it turns off the other camera, activates storeChild and plays initAnim; a tap on
		// the back collider closes it and restores the game camera.
		missionsCam m = Woken<missionsCam>("missionsCam");
		Ahead(m.backCollider);
		Host.Frame();
		Assert.False(m.storeCam.enabled);
		m.storeCam.enabled = true;
		Host.Frame();
		Assert.True(m.storeChild.activeSelf);
		Assert.True(m.initAnim.isPlaying);
		Assert.False(gameCam.enabled);
		Host.Tap(ScreenAt(0.5f, 0.5f));
		Host.Frame();
		Assert.False(m.storeCam.enabled);
		Assert.True(gameCam.enabled);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void WithoutTheSavedStateTheMissionWindowsShowNothing()
	{
		// No Global() here: without the saved state the lines stay empty, and missionsCam's object
		// ends up inactive.
		setUpMissions s = Screen();
		monthlyDieWindow w = Woken<monthlyDieWindow>("monthly");
		missionsCam m = Woken<missionsCam>("missionsCam");
		Host.Run(0.2f);
		Assert.Equal("", s.m1Line1.text);
		Assert.Equal("", w.text04.text);
		Assert.False(m.gameObject.activeSelf);
		Assert.Empty(Device.errors);
	}
}
