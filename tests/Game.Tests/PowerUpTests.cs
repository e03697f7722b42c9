/*
 * Drives the power-up components through a test stage. Each test builds the objects a component
 * looks up, such as the track holder, renders, HUD slots and saved store levels. It runs a frame
 * so their start-up code links them, then moves the runner onto a pickup or taps a HUD button and
 * advances simulated time with Host.Run or Host.Frames. Asserts then read the runner's flags, the
 * saved counts and which objects stay active, and most tests end with NoErrors.
 * PowerUpPlacementTests instead runs the full endless scene and waits for ColocaPowerUP to lay a
 * power-up ahead of the runner.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests : RunnerStage
{
	// A power-up on the track: its trigger with two renderers, under the track piece that holds it.
	T PowerUp<T>(Vector3 at) where T : MonoBehaviour
	{
		GameObject track = Place("track");
		GameObject holder = Place("holder", "PowerUp", track);
		GameObject pu = Box(typeof(T).Name, at, holder);
		Add<AudioSource>(pu);
		// The PierdeCombo box is a child of the power-up itself, placed 3 units further along z
		// than its trigger.
		Box("PierdeCombo", at + new Vector3(0, 0, 3), pu);
		// Added only after the AudioSource and the PierdeCombo child exist, so both are already in
		// place when the component's own Awake runs.
		T t = pu.AddComponent<T>();
		// render1 and render2 go in through Set, so a power-up type without such public fields is
		// simply left without them.
		Set(t, "render1", Add<MeshRenderer>(Place("r1", null, pu)));
		Set(t, "render2", Add<MeshRenderer>(Place("r2", null, pu)));
		return t;
	}

	static void Set(object o, string field, object value)
	{
		// GetField with no binding flags finds only public fields, so private fields are never
		// set; an unknown name returns null and is silently skipped.
		System.Reflection.FieldInfo f = o.GetType().GetField(field);
		if (f != null) f.SetValue(o, value);
	}

	// A HUD button of a single-use power-up (its icon, count and collider in front of the GUI camera) and its slots.
	T Hud<T>(float x, out Vector2 at) where T : MonoBehaviour
	{
		T t = Add<T>(Place(typeof(T).Name));
		Renderer count = Add<Renderer>(Place("count"));
		// The button's collider sits at x along the row and 5 units deep; the same world point is
		// turned into the tap position returned through at.
		Set(t, "pauseCollider", Box("button", new Vector3(x, 0, 5)).collider);
		Set(t, "mRender", Add<Renderer>(Place("icon")));
		Set(t, "renderText", count);
		Set(t, "mText", Text(count.gameObject));
		// Three slots at x = 1, 2 and 3, y = -3; each is stored by reflection in the component's
		// public field of the same name, slot01 to slot03.
		for (int i = 1; i <= 3; i++)
		{
			GameObject slot = Place("slot0" + i);
			Add<slot>(slot).transform.position = new Vector3(i, -3, 5);
			Set(t, slot.name, slot);
		}
		// The stage must already hold an object tagged GUICam; FindWithTag returns null otherwise
		// and .camera then throws.
		at = Host.ScreenPoint(GameObject.FindWithTag("GUICam").camera, new Vector3(x, 0, 5));
		return t;
	}

	[Fact]
	public void TheStoryMagnetPullsNearShoesForItsSeconds()
	{
		FoxfRunner runner = StoryFox();
		runner.speed = 15;
		Iman magnet = PowerUp<Iman>(new Vector3(0, 0, 5));
		GameObject shoes = Place("Zapatillas");
		GameObject near = Place("near", null, shoes), far = Place("far", null, shoes);
		Place("PierdeCombo", null, near);
		Place("PierdeCombo", null, far);
		// near is 5 units past the magnet and 3 to the side, far is 35 past it; after half a
		// second only near is within 3 units of the runner node, and far still has z = 40.
		near.transform.position = new Vector3(3, 0, 10);
		far.transform.position = new Vector3(0, 0, 40);
		// One frame lets every component start before the pickup is touched.
		Host.Frame();
		MoveTo(magnet.gameObject);
		Assert.True(runner.isIman);
		Assert.True(GameObject.FindWithTag("ImanFox").activeSelf);
		// A disabled render1 shows the pickup was hidden once taken.
		Assert.False(magnet.render1.enabled);
		Host.Run(0.5f);
		Assert.True(Vector3.Distance(near.transform.position, node.transform.position) < 3);
		Assert.Equal(40, far.transform.position.z);
		// Ten more seconds end the effect: the flag is cleared and the pickup object deactivated.
		Host.Run(10f);
		Assert.False(runner.isIman);
		Assert.False(magnet.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AStoryMagnetTakenWhenNoShoeIsLeftLetsTheRunGoOn()
	{
		FoxfRunner runner = StoryFox();
		Iman magnet = PowerUp<Iman>(new Vector3(0, 0, 5));
		// A Zapatillas parent with no children, so the magnet has no shoe to pull.
		Place("Zapatillas");
		Host.Frame();
		// Ridden on another thread, so that a frozen game fails the test instead of hanging it.
		System.Threading.Thread ride = new System.Threading.Thread(() => { MoveTo(magnet.gameObject); Host.Run(0.5f); });
		// As a background thread it cannot keep the test process alive if the ride never returns.
		ride.IsBackground = true;
		ride.Start();
		// Join waits up to 10000 ms; a false return fails the test with this message.
		Assert.True(ride.Join(10000), "the game froze");
		Assert.True(runner.isIman);
		Host.Run(10f);
		Assert.False(runner.isIman);
		NoErrors();
	}

	// A coin as the track holds it: its render (seen by the cameras) and its trigger, under one parent.
	static coinsRender Coin(Vector3 at)
	{
		GameObject coin = Place("Coin", "coin");
		coin.transform.position = at;
		// The shown coin sits two levels down (Coin, then CoinRender, then coin), so tests reach
		// the outer Coin object through transform.parent.parent.
		GameObject shown = Place("coin", null, Place("CoinRender", null, coin));
		shown.transform.position = at;
		Add<MeshRenderer>(shown);
		Add<rotateCoin>(shown);
		GameObject trigger = Box("trigger", at, coin);
		Add<AudioSource>(trigger);
		// The Coins trigger gets a particles child of the outer coin as its zapaP.
		Add<Coins>(trigger).zapaP = Place("particles", null, coin);
		// coinsRender is added last, after the renderer and rotateCoin already exist on the same
		// object.
		return Add<coinsRender>(shown);
	}

	[Fact]
	public void TheEndlessMagnetPullsVisibleCoinsAndShoesForTheTimeOfItsStoreLevel()
	{
		// Store level "3" for the magnet. Timeline after the pickup: 1 s, then 18.5 more (19.5 s)
		// with the effect still on, then 2 more (21.5 s) with it ended.
		Global("numImanPU", "3");
		FoxfRunnerUnl runner = EndlessFox();
		runner.speed = 15;
		ImanUNL magnet = PowerUp<ImanUNL>(new Vector3(0, 0, 5));
		// shown lies ahead of the runner at z = 12, behind lies at z = -5.
		coinsRender shown = Coin(new Vector3(4, 0, 12)), behind = Coin(new Vector3(0, 0, -5));
		GameObject coin = shown.transform.parent.parent.gameObject;
		GameObject shoe = Box("Zapatilla", new Vector3(-4, 0, 12), null, "ZapaVis");
		Add<AudioSource>(shoe);
		Add<ZapatillaUnl>(shoe).zapaP = Place("particles");
		// Rotation taken before any frame, to check later that it has changed.
		Quaternion turned = shown.transform.rotation;
		Host.Frame();
		// After one frame the coin ahead is retagged coinsVis, while the coin behind keeps its
		// coin tag.
		Assert.Equal("coinsVis", coin.tag);
		Assert.Equal("coin", behind.transform.parent.parent.tag);
		MoveTo(magnet.gameObject);
		Assert.True(runner.isIman);
		// Taking the magnet also sets getLastPowerUp on the generator's ColocaPowerUP.
		Assert.True(gen.GetComponent<ColocaPowerUP>().getLastPowerUp);
		Host.Run(1f);
		// One second is enough for the pulled coin to be counted and the shoe to be scored, while
		// the coin behind stays at z = -5.
		Assert.Equal(1, coins.coins);
		Assert.Equal(-5, behind.transform.position.z);
		Assert.Equal(1, gen.GetComponent<ScoreLocalUnl>().shoes);
		Assert.NotEqual(turned, shown.transform.rotation);
		Host.Run(18.5f);
		Assert.True(runner.isIman);
		Host.Run(2f);
		Assert.False(runner.isIman);
		NoErrors();
	}

	[Fact]
	public void AnEndlessPowerUpNotBoughtInTheStoreIsNotOnTheTrack()
	{
		// Global() gets no store level here, and after one frame each of the three holders is
		// inactive.
		Global();
		EndlessFox();
		ImanUNL magnet = PowerUp<ImanUNL>(new Vector3(0, 0, 5));
		fantasmaPU ghost = PowerUp<fantasmaPU>(new Vector3(0, 0, 5));
		turboUnl turbo = PowerUp<turboUnl>(new Vector3(0, 0, 5));
		Host.Frame();
		// The holder, the power-up's parent, is what gets switched off, not the power-up itself.
		Assert.False(magnet.transform.parent.gameObject.activeSelf);
		Assert.False(ghost.transform.parent.gameObject.activeSelf);
		Assert.False(turbo.transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void TheStoryShieldCoversTheRunnerForFiveSeconds()
	{
		FoxfRunner runner = StoryFox();
		ij shield = PowerUp<ij>(new Vector3(0, 0, 5));
		// Placed too so its Escudo() can be called directly once the first effect has ended.
		EscudoUnl other = PowerUp<EscudoUnl>(new Vector3(0, 0, 5));
		Host.Frame();
		MoveTo(shield.gameObject);
		Assert.True(runner.escudo);
		Assert.True(GameObject.FindWithTag("EscudoFox").activeSelf);
		// Taking the pickup on the track leaves escudoSound silent, while calling
		// EscudoUnl.Escudo() directly plays it.
		Assert.False(GameObject.FindWithTag("escudoSound").audio.isPlaying);
		Host.Run(5.1f);
		Assert.False(runner.escudo);
		Assert.False(shield.gameObject.activeSelf);
		other.Escudo();
		Assert.True(runner.escudo);
		Assert.True(GameObject.FindWithTag("escudoSound").audio.isPlaying);
		// 5.3 s clears the effect that Escudo() started.
		Host.Run(5.3f);
		Assert.False(runner.escudo);
		NoErrors();
	}

	[Fact]
	public void TappingTheShieldButtonSpendsOneAndCoversTheRunner()
	{
		scoreGlobalUNL global = Global("numEscudoPU", "3");
		FoxfRunnerUnl runner = EndlessFox();
		Vector2 at;
		escudoSingleUse hud = Hud<escudoSingleUse>(-2, out at);
		Host.Frames(3);
		// The store level "3" reads "03" on the button after three HUD frames.
		Assert.Equal("03", hud.mText.text);
		// The button has moved onto the first slot's position.
		Assert.Equal(hud.slot01.transform.position, hud.transform.position);
		// A tap at screen point (0.9, 0.9), away from the button, must change nothing.
		Host.Tap(ScreenAt(0.9f, 0.9f));
		Assert.False(runner.escudo);
		Host.Tap(at);
		Assert.True(runner.escudo);
		Assert.Equal(2, global.numEscudoPU);
		Assert.False(hud.mRender.enabled);
		// Once used, a further tap spends nothing: the count stays at 2.
		Host.Tap(at);
		Assert.Equal(2, global.numEscudoPU);
		NoErrors();
	}

	[Fact]
	public void ASingleUseButtonWithNoneBoughtIsHiddenAndGivesNothing()
	{
		Global();
		EndlessFox();
		Vector2 at;
		extralifeSingleUse hud = Hud<extralifeSingleUse>(2, out at);
		Host.Frame();
		Assert.Equal("00", hud.mText.text);
		Assert.False(hud.mRender.enabled);
		// cam.extra is 2 before the tap and stays 2 after it.
		Assert.Equal(2, cam.extra);
		Host.Tap(at);
		Assert.Equal(2, cam.extra);
		NoErrors();
	}

	[Fact]
	public void TappingTheExtraLifeButtonKeepsALifeForTheNextCrash()
	{
		scoreGlobalUNL global = Global("numextraLifePU", "1");
		EndlessFox();
		Vector2 at;
		extralifeSingleUse hud = Hud<extralifeSingleUse>(2, out at);
		Host.Frame();
		Assert.Equal("01", hud.mText.text);
		Host.Tap(at);
		// The tap drops cam.extra from 2 to 1 and spends the single saved one, 1 to 0.
		Assert.Equal(1, cam.extra);
		Assert.Equal(0, global.numextraLifePU);
		Assert.False(hud.mRender.enabled);
		NoErrors();
	}

	// A floor the ghost passes through (layer 21), under the runner.
	bool LandsOnFloor()
	{
		// The node starts 1 unit above a floor centred at y = -0.5 and is moved 1 unit down;
		// isGrounded shows whether the floor stopped it.
		node.transform.position = new Vector3(0, 1, 0);
		controller.Move(new Vector3(0, -1, 0));
		return controller.isGrounded;
	}

	[Fact]
	public void TheStoryGhostPassesThroughTheSeeThroughFloorForSixSeconds()
	{
		Renderer hueco = null;
		// hueco is made inside the callback handed to StoryFox and starts disabled, so the test
		// can see the ghost enable it and later disable it.
		StoryFox(() => { hueco = Add<Renderer>(Place("hueco", "hueco")); hueco.enabled = false; });
		GameObject floor = Place("floor");
		floor.layer = 21;
		floor.transform.position = new Vector3(0, -0.5f, 0);
		Add<BoxCollider>(floor);
		Fantasma ghost = PowerUp<Fantasma>(new Vector3(0, 3, 5));
		Host.Frame();
		Assert.True(LandsOnFloor());
		MoveTo(ghost.gameObject);
		Assert.False(ghost.gameObject.activeSelf);
		Assert.True(node.GetComponent<FoxChocaCon>().isFantasma());
		Assert.True(hueco.enabled);
		Assert.True(GameObject.FindWithTag("fantasmaSound").audio.isPlaying);
		// While the effect lasts the controller falls through the layer 21 floor.
		Assert.False(LandsOnFloor());
		// 6.5 s is past the effect, so the floor holds the runner again.
		Host.Run(6.5f);
		Assert.False(node.GetComponent<FoxChocaCon>().isFantasma());
		Assert.False(hueco.enabled);
		Assert.True(LandsOnFloor());
		NoErrors();
	}

	[Fact]
	public void TheEndlessGhostLastsItsLevelsTimeAndNotDuringABoost()
	{
		Global("numFantasma", "1");
		FoxfRunnerUnl runner = EndlessFox();
		fantasmaPU ghost = PowerUp<fantasmaPU>(new Vector3(0, 0, 5));
		// A second ghost 10 units further on, taken later while a boost runs.
		fantasmaPU second = PowerUp<fantasmaPU>(new Vector3(0, 0, 15));
		Host.Frame();
		MoveTo(ghost.gameObject);
		Assert.True(runner.isInvisibleBoostUnl);
		Assert.True(node.GetComponent<FoxChocaCon>().isFantasma());
		// Once taken, the ghost's holder is unparented from the track.
		Assert.Null(ghost.transform.parent.parent);
		// Timeline with numFantasma at 1: still on at 4.8 s, off at 7.6 s.
		Host.Run(4.8f);
		Assert.True(runner.isInvisibleBoostUnl);
		Host.Run(2.8f);
		Assert.False(runner.isInvisibleBoostUnl);
		// A boost is started by hand; the second ghost taken during it stays visible and keeps its
		// holder on the track.
		runner.setUpBoost();
		MoveTo(second.gameObject);
		Assert.True(second.render1.enabled);
		Assert.NotNull(second.transform.parent.parent);
		NoErrors();
	}

	[Fact]
	public void TheBoostShoesMakeTheRunnerUntouchableForTheDistanceOfTheirLevel()
	{
		Global("numTurboPU", "2");
		FoxfRunnerUnl runner = EndlessFox();
		turboUnl turbo = PowerUp<turboUnl>(new Vector3(0, 0, 5));
		Host.Frame();
		MoveTo(turbo.gameObject);
		Assert.True(runner.boostStateUNL);
		Assert.True(runner.isInvisibleBoostUnl);
		// Distance is added on cam directly instead of run: the boost still holds at +150 and has
		// ended at +210, so with numTurboPU 2 its limit lies between those.
		cam.distanceRunned += 150;
		Host.Frames(2);
		Assert.True(runner.boostStateUNL);
		cam.distanceRunned += 60;
		Host.Frames(2);
		Assert.False(runner.boostStateUNL);
		// isInvisibleBoostUnl outlasts the boost by a moment and is cleared within 3 more seconds.
		Host.Run(3f);
		Assert.False(runner.isInvisibleBoostUnl);
		NoErrors();
	}

	[Fact]
	public void ARocketTappedRunsItsDistanceAndSpendsOne()
	{
		scoreGlobalUNL global = Global("numBoost01PU", "2");
		FoxfRunnerUnl runner = EndlessFox();
		Vector2 at;
		boost01SingleUse rocket = Hud<boost01SingleUse>(0, out at);
		rocket.numBoost = 1;
		rocket.distanceToRun = 750;
		rocket.otherTurbo = Place("rocket02");
		Host.Frame();
		// _Start is run by hand as a coroutine after the first frame; three frames later it has
		// filled the count text and taken slot01.
		rocket.StartCoroutine(rocket._Start());
		Host.Frames(3);
		Assert.Equal("02", rocket.mText.text);
		Assert.True(rocket.slot01.GetComponent<slot>().busy);
		Host.Tap(at);
		Assert.True(runner.boostStateUNL);
		Assert.Equal(1, global.numBoost01PU);
		Assert.True(global.usedRocket);
		// otherTurbo is switched off when the rocket is used.
		Assert.False(rocket.otherTurbo.activeSelf);
		// With distanceToRun 750 the boost still holds at +700 and has ended at +760.
		cam.distanceRunned += 700;
		Host.Frames(2);
		Assert.True(runner.boostStateUNL);
		cam.distanceRunned += 60;
		Host.Frames(2);
		Assert.False(runner.boostStateUNL);
		NoErrors();
	}

	[Fact]
	public void TheStoryBoostPadLaunchesTheRunnerForAMomentAfterItLands()
	{
		FoxfRunner runner = StoryFox();
		GameObject pad = Box("Boost", new Vector3(0, 0, 5));
		Add<Boost>(pad);
		Host.Frame();
		// The runner is mid-jump on the pad: velocityJump is -10 at once, but speed becomes 30
		// only after saltando is cleared and two frames pass.
		runner.saltando = true;
		MoveTo(pad);
		Assert.Equal(-10, runner.velocityJump);
		Assert.NotEqual(30, runner.speed);
		runner.saltando = false;
		Host.Frames(2);
		Assert.Equal(30, runner.speed);
		Assert.True(runner.forceSalto);
		Assert.True(runner.invalidateSalto);
		// 0.7 s later speed is back to 15 and invalidateSalto is cleared.
		Host.Run(0.7f);
		Assert.Equal(15, runner.speed);
		Assert.False(runner.invalidateSalto);
		NoErrors();
	}

	[Fact]
	public void AgilityAndTheDrinkLastTheirLevelsTime()
	{
		// Key and value pairs: numAgility 2, numBebidaPU 1.
		Global("numAgility", "2", "numBebidaPU", "1");
		GameObject halo = Place("halo", "AgilityHalo");
		FoxfRunnerUnl runner = EndlessFox();
		Assert.False(halo.activeSelf);
		musicUnl music = Add<musicUnl>(Place("music", "musicUNL"));
		music.music1 = Sound("m1");
		music.music2 = Sound("m2");
		// _Start is called by hand; the asserts read music2's pitch as 1.2 during agility and 1
		// after it.
		music._Start();
		foreach (string t in new[] { "lowEnergy1", "energyFox1", "energyFox2" }) Sound(t, null, t);
		Add<Renderer>(Place("bar", "BarraEnergy"));
		EnergyUnl energy = Off<EnergyUnl>(Place("Energy", "Energy"));
		energy.StartCoroutine(energy._Start());
		// Energy starts at 30, and the drink fills it to 100.
		energy.energy = 30;
		agilidadUnl agility = PowerUp<agilidadUnl>(new Vector3(0, 0, 5));
		bebidaUnl drink = PowerUp<bebidaUnl>(new Vector3(0, 0, 15));
		Host.Frame();
		MoveTo(agility.gameObject);
		Assert.True(runner.agility);
		Assert.True(halo.activeSelf);
		Assert.Equal(1.2f, music.music2.pitch);
		MoveTo(drink.gameObject);
		Assert.True(energy.getBebidaPU());
		Assert.Equal(100, energy.energy);
		// Drink taken after agility: at 5.2 s the drink has ended and agility still holds; at 10.2
		// s agility has ended too.
		Host.Run(5.2f);
		Assert.False(energy.getBebidaPU());
		Assert.True(runner.agility);
		Host.Run(5f);
		Assert.False(runner.agility);
		Assert.False(halo.activeSelf);
		Assert.Equal(1f, music.music2.pitch);
		NoErrors();
	}

	[Fact]
	public void NoPowerUpIsPlacedWhileTheRunnerIsDown()
	{
		FoxfRunnerUnl runner = EndlessFox();
		ColocaPowerUP place = gen.GetComponent<ColocaPowerUP>();
		place.secondsToNext = 1;
		// All five prefab fields share one placeholder, since only whether anything is placed is
		// checked.
		place.imanPU = place.bebidaPU = place.turboPU = place.fantasmaPU = place.agilityPU = Place("pu");
		// Start is called after secondsToNext is set to 1, so a placement would fall due within
		// the 1.2 s run.
		place.Start();
		runner.placaje = true;
		Host.Run(1.2f);
		Assert.Null(place.newPowerUP);
		NoErrors();
	}
}

// The power-ups laid on the endless track (ColocaPowerUP on the generator, from its Start), as the run goes on.
public class PowerUpPlacementTests : RunStage
{
	[Fact]
	public void EveryTwentySecondsAPowerUpIsLaidOnTheTrackAhead()
	{
		Scene();
		ColocaPowerUP place = Add<ColocaPowerUP>(GameObject.Find("generator"));
		place.imanPU = Place("iman"); place.bebidaPU = Place("bebida"); place.turboPU = Place("turbo");
		place.fantasmaPU = Place("fantasma"); place.agilityPU = Place("agility");
		Go();
		// Nothing is laid at 19.5 s; by 20.5 s newPowerUP exists more than L ahead of the runner's
		// body, and a DUMMYPU transform sits at its exact position.
		Host.Run(19.5f);
		Assert.Null(place.newPowerUP);
		Host.Run(1f);
		Transform pu = place.newPowerUP.transform;
		Assert.True(pu.position.z > body.position.z + L, "power-up at " + pu.position + ", runner at " + body.position);
		Assert.Contains(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "DUMMYPU" && ((Transform)t).position == pu.position);
		Assert.Empty(Device.errors);
	}
}
