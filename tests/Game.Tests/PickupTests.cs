using UnityEngine;
using Xunit;

// The run's scene as the pickups, power-ups and obstacles look it up: the runner (FoxTag) with its Rail and its
// Collision_Node (layer 8, the CharacterController, tag FoxCollider), the sounds, the HUD and the score objects.
// The runner's own Update is stopped: a test moves the Collision_Node into a trigger itself.
public abstract class RunnerStage : Stage
{
	protected GameObject fox, node;
	protected CharacterController controller;

	protected static GameObject Box(string name, Vector3 at, GameObject parent = null, string tag = null)
	{
		GameObject go = Place(name, tag, parent);
		go.transform.position = at;
		Add<BoxCollider>(go).isTrigger = true;
		return go;
	}

	protected static AudioSource Sound(string name, GameObject parent = null, string tag = null) { return Add<AudioSource>(Place(name, tag, parent)); }

	// A script placed switched off (Awake only), as one the run does not need running.
	protected static T Off<T>(GameObject go) where T : Behaviour
	{
		// Switching the object off first defers Awake until it is switched on again, so enabled is
		// already false by then and OnEnable and Start never run.
		go.SetActive(false);
		T t = go.AddComponent<T>();
		t.enabled = false;
		go.SetActive(true);
		return t;
	}

	protected static void NoErrors() { Assert.True(Device.errors.Count == 0, string.Join("\n", Device.errors)); }

	protected static TextMesh Text(GameObject go) { return Add<TextMesh>(go); }

	// The global save with its missions (placed after the runner: the story score's level load would take it).
	protected static scoreGlobalUNL Global(params string[] prefs)
	{
		// The instance is static, so one set by an earlier test in the same process would carry
		// over.
		GameGlobal.Instance = null;
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
		// Arguments come in key/value pairs, as in Global("doubleCoin", "2"). They are written
		// before ScoreGlobalUNL is added so that its startup reads them. An odd count, or a value
		// that is not an integer, throws here.
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt(prefs[i], int.Parse(prefs[i + 1]));
		Add<Animation>(Place("MCompleted", "MCompleted"));
		return Add<scoreGlobalUNL>(Place("ScoreGlobalUNL", "ScoreGlobalUNL"));
	}

	// The story stage's score. It asks for level 2 at once, and again on each load: the stage is set after the first.
	protected static StageScore Score()
	{
		GameObject go = Place("ScoreLocal");
		Sound("Audioclip1", go);
		StageScore s = Add<StageScore>(go);
		// A frame runs while the score is switched off, and switching it back on runs its OnEnable
		// again.
		go.SetActive(false);
		Host.Frame();
		go.SetActive(true);
		return s;
	}

	protected void Common()
	{
		GameObject sounds = Place("Sounds", "Sounds");
		foreach (string s in new[] { "sTurboIn", "sTurboOut", "sTurboLoop", "finishSound", "boostSound", "lentaEntSound", "lentSalSound", "crashSound", "estrellado", "estrellado2" })
			Sound(s, sounds);
		foreach (string t in new[] { "imanSound", "escudoSound", "fantasmaSound", "shieldHit", "clickSound", "nopeSound", "cepoSound", "ouchCepo" })
			Sound(t, null, t);
		foreach (string t in new[] { "turboEff", "simpleBoost", "EscudoFox", "ImanFox", "controlsChange" }) Place(t, t);
		Add<Camera>(Place("GUICam", "GUICam")).orthographic = true;
		GameObject points = Place("PointsToGo");
		// The four points lie 10 apart along z, at 0, 10, 20 and 30.
		for (int i = 1; i <= 4; i++) Place("point00" + i, null, points).transform.position = new Vector3(0, 0, 10 * i - 10);
		Off<TouchesGestures>(Place("ControlTactil"));
		fox = Place("FoxNode", "FoxTag");
		Place("Rail", null, fox);
		node = Place("Collision_Node", "FoxCollider", fox);
		node.layer = 8;
		controller = Add<CharacterController>(node);
		Add<FoxChocaCon>(node);
		Sound("jumpVoiceSound", node);
	}

	// The story runner on its stage (with the scenery it looks up at its start), after its Start.
	protected FoxfRunner StoryFox(System.Action scenery = null)
	{
		// The story score goes in first, and the scenery before the runner, so that both are in
		// place when the runner's Start runs in the frame below.
		Score();
		if (scenery != null) scenery();
		Common();
		Off<PauseButton>(Place("PAUSE", "PAUSE")).isPaused = true;
		Off<AnimationFox>(node);
		FoxfRunner runner = Add<FoxfRunner>(fox);
		Host.Frame();
		// The runner is switched off only after its first frame, so its Start has run but its
		// Update no longer moves the Collision_Node.
		runner.enabled = false;
		return runner;
	}

	protected CameraRunnerUnl cam;
	protected GameObject gen;
	protected coinsCount coins;

	// The endless runner and its chasing camera after MenuGUI's _Start, with the generator (the power-up levels
	// bought in the store, read from a global save placed before) and the coin counter.
	protected FoxfRunnerUnl EndlessFox()
	{
		Common();
		GameObject gameCam = Place("gameCam", "gameCam");
		Add<Camera>(gameCam);
		Add<Animation>(gameCam);
		Off<DieWindow>(Place("CrackedScreen", "CrackedScreen"));
		Place("extralife", "extralife");
		gen = Place("generator", "generator");
		Add<ScoreLocalUnl>(gen);
		Off<ColocaPowerUP>(gen);
		coins = Add<coinsCount>(Place("coins", "PlusPunt"));
		coins.mText = Text(Place("text"));
		Off<AnimationFoxUnl>(node);
		FoxfRunnerUnl runner = Add<FoxfRunnerUnl>(fox);
		// The runner and the camera are switched off before the frame so that every other script
		// starts first. Their _Start is then called by hand, in this order.
		runner.enabled = false;
		cam = Off<CameraRunnerUnl>(Place("RailCam", "RailCam"));
		Host.Frame();
		runner._Start();
		cam._Start();
		return runner;
	}

	// The runner moves into (or onto) a place, and a frame runs.
	protected void MoveTo(Vector3 at)
	{
		// Move sweeps the CharacterController from where it stands to the target instead of
		// teleporting it, so the triggers on the way are entered. The frame below delivers those
		// trigger events.
		controller.Move(at - node.transform.position);
		Host.Frame();
	}

	protected void MoveTo(GameObject target) { MoveTo(target.transform.position); }
}

public class PickupTests : RunnerStage
{
	// A coin as the track holds it: the coin (trigger) beside its render and its particles, under one parent.
	Coins Coin(Vector3 at)
	{
		GameObject parent = Place("Coin", "coin");
		parent.transform.position = at;
		GameObject render = Place("CoinRender", null, parent);
		Place("coin", null, render);
		GameObject trigger = Box("trigger", at, parent);
		Add<AudioSource>(trigger);
		Coins c = Add<Coins>(trigger);
		c.zapaP = Place("particles", null, parent);
		return c;
	}

	coinsCount Counter()
	{
		coinsCount count = Add<coinsCount>(Place("coins", "PlusPunt"));
		count.mText = Text(Place("text"));
		return count;
	}

	[Fact]
	public void RunningThroughACoinCountsItAndShowsItOnTheCounter()
	{
		StoryFox();
		coinsCount count = Counter();
		Coins coin = Coin(new Vector3(0, 0, 5));
		Host.Frame();
		MoveTo(coin.gameObject);
		Host.Frames(2);
		Assert.Equal(1, count.coins);
		Assert.Equal("1", count.mText.text);
		Assert.False(coin.transform.parent.Find("CoinRender/coin").gameObject.activeSelf);
		Assert.True(coin.GetComponent<AudioSource>().isPlaying);
		// By 1.2 s later the coin is shown again.
		Host.Run(1.2f);
		Assert.True(coin.transform.parent.Find("CoinRender/coin").gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void ACoinCountsTwoWithTheDoubleCoinsPurchaseAndOnlyForTheRunner()
	{
		StoryFox();
		Global("doubleCoin", "2");
		coinsCount count = Counter();
		Coins coin = Coin(new Vector3(0, 0, 5));
		GameObject stone = Box("stone", new Vector3(0, 0, 20));
		// A trigger only reports a collider that moves with a Rigidbody. Gravity is off so the
		// stone stays at the coin's height.
		Add<Rigidbody>(stone).useGravity = false;
		Host.Frame();
		stone.transform.position = coin.transform.position;
		Host.Frames(3);
		// The stone passing through the coin counts nothing; only the runner's pass counts.
		Assert.Equal(0, count.coins);
		MoveTo(coin.gameObject);
		Host.Frames(2);
		// With doubleCoin set to 2, a single coin counts 2.
		Assert.Equal(2, count.coins);
		NoErrors();
	}

	// A HUD number: groups of digit objects named prefix0..prefix9, as the counters look them up.
	internal static GameObject Digits(string name, string tag, string prefix, params string[] groups)
	{
		GameObject hud = Place(name, tag);
		foreach (string g in groups)
		{
			GameObject group = Place(g, null, hud);
			for (int i = 0; i < 10; i++) Place(prefix + i, null, group);
		}
		return hud;
	}

	internal static string Shown(GameObject hud)
	{
		string digits = "";
		foreach (Transform group in hud.transform)
			foreach (Transform d in group) if (d.gameObject.activeSelf) digits += d.name[d.name.Length - 1];
		return digits;
	}

	// A story shoe: its trigger, the PierdeCombo trigger past it and its particles.
	GameObject Shoe(Vector3 at)
	{
		GameObject shoe = Box("Zapatilla", at);
		Add<AudioSource>(shoe);
		GameObject pierde = Box("PierdeCombo", at + new Vector3(0, 0, 3), shoe);
		Add<ZapaResetCombo>(pierde);
		GameObject particles = Place("ParticulaZ", null, shoe);
		Add<ParticleEmitter>(particles);
		Add<disableParticle>(particles);
		Add<Zapatilla>(shoe);
		return shoe;
	}

	[Fact]
	public void AStoryShoeScoresTenTimesTheComboAndFillsEnergy()
	{
		StoryFox();
		StageScore score = GameObject.FindWithTag("ScoreLocal").GetComponent<StageScore>();
		int before = score.zapatillas;
		Energy energy = Off<Energy>(Place("Energy", "Energy"));
		energy.energy = 50;
		energy.suma = 20;
		GameObject hud = Digits("Cont_zap", "Cont_zap", "Num_Punto0", "Millares", "Centenas", "Decenas", "Unidades");
		Add<puntSprites>(hud);
		GameObject first = Shoe(new Vector3(0, 0, 5)), second = Shoe(new Vector3(0, 0, 10));
		Host.Frame();
		Assert.Equal("0000", Shown(hud));
		MoveTo(first);
		Host.Frame();
		// At combo 1 the first shoe scores 10. Energy goes from 50 up by suma (20) to 70.
		Assert.Equal("0010", Shown(hud));
		Assert.Equal(70, energy.energy);
		MoveTo(second);
		Host.Frame();
		// At combo 2 the second shoe adds 20, for 30 in all, and the combo is then 3. Energy rises
		// to 90.
		Assert.Equal("0030", Shown(hud));
		Assert.Equal(new[] { before + 2, 30, 3 }, new[] { score.zapatillas, score.puntuacion, (int)score.combo });
		Assert.Equal(90, energy.energy);
		Assert.False(first.transform.Find("PierdeCombo").gameObject.activeSelf);
		Host.Run(1.1f);
		Assert.False(first.activeSelf);
		NoErrors();
	}

	[Fact]
	public void PassingAShoeByLosesAComboStepAndTheShoe()
	{
		StoryFox();
		StageScore score = GameObject.FindWithTag("ScoreLocal").GetComponent<StageScore>();
		score.combo = 3;
		GameObject shoe = Shoe(new Vector3(2, 0, 5));
		Host.Frame();
		// Only the PierdeCombo trigger, 3 past the shoe on z, is entered, since the shoe itself
		// sits 2 to the side. The combo drops from 3 to 2.
		MoveTo(shoe.transform.Find("PierdeCombo").gameObject);
		Assert.Equal(2, score.combo);
		Host.Run(1.1f);
		Assert.False(shoe.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AnEndlessShoeCountsForTheRunAndComesBackAfterItsSound()
	{
		Global();
		EndlessFox();
		EnergyUnl energy = Off<EnergyUnl>(Place("Energy", "Energy"));
		energy.energy = 95;
		energy.suma = 10;
		GameObject shoe = Box("Zapatilla", new Vector3(0, 0, 5), null, "Zapatilla");
		Add<AudioSource>(shoe);
		Place("mesh", null, shoe);
		ZapatillaUnl z = Add<ZapatillaUnl>(shoe);
		z.zapaP = Place("particles", null, shoe);
		Host.Frame();
		MoveTo(shoe);
		Host.Frame();
		Assert.Equal(1, gen.GetComponent<ScoreLocalUnl>().shoes);
		// Energy of 95 plus suma 10 stops at 100.
		Assert.Equal(100, energy.energy);
		Assert.True(z.zapaP.activeSelf);
		Assert.False(shoe.transform.Find("mesh").gameObject.activeSelf);
		// The mesh is back and the particles gone within 2.2 s.
		Host.Run(2.2f);
		Assert.True(shoe.transform.Find("mesh").gameObject.activeSelf);
		Assert.False(z.zapaP.activeSelf);
		NoErrors();
	}

	[Fact]
	public void APinataInTheRunIsCountedOnceAndHidesTheOthers()
	{
		scoreGlobalUNL global = Global();
		EndlessFox();
		pinataInGame pin = Pinata(new Vector3(0, 0, 5));
		GameObject p = pin.gameObject, other = Pinata(new Vector3(0, 0, 50)).gameObject;
		Host.Frame();
		Assert.True(other.activeSelf);
		MoveTo(p);
		Assert.Equal(1, cam.numPinatas);
		Assert.Equal(new[] { 1, 4 }, new[] { global.numPinata, global.firstTime });
		Assert.False(pin.ren.enabled);
		Host.Run(1.6f);
		Assert.False(p.activeSelf);
		Assert.True(pin.ren.enabled);
		Assert.True(other.activeSelf);
		GameObject next = Pinata(new Vector3(0, 0, 60)).gameObject;
		Host.Frames(2);
		// A piñata placed after one was taken in this run is switched off within two frames.
		Assert.False(next.activeSelf);
		NoErrors();
	}

	// A piñata on the track, seen by the cameras: its trigger, its render, its sound and its particles.
	static pinataInGame Pinata(Vector3 at)
	{
		GameObject p = Box("Pinata", at);
		Add<AudioSource>(p);
		Add<MeshRenderer>(p);
		pinataInGame pin = Add<pinataInGame>(p);
		pin.ren = Add<Renderer>(Place("mesh", null, p));
		pin.particle = Add<ParticleEmitter>(Place("particle", null, p));
		return pin;
	}
}
