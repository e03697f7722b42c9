/*
 * Each test builds a small scene around a story fox (StoryFox) or an endless fox (EndlessFox),
 * moves the runner into an obstacle's trigger, and checks what the obstacle did: the runner's
 * flags, gravity and speed, Time.timeScale, sounds, animations and which objects are active.
 * Helpers such as Enemy, Tackler, EndlessEnemy, FallingTree, Quiz and Rope assemble the composite
 * obstacles. Each helper returns the script whose fields the tests then read or set. The scene
 * always gets one Host.Frame before the runner's first move. Every test closes with NoErrors, so a
 * test passes only if that check holds as well as its asserts.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests : RunnerStage
{
	// An enemy as the track holds it: its trigger ahead, and the capsule that runs at the runner, with its model.
	GameObject Enemy(string model, Vector3 trigger, Vector3 capsule)
	{
		GameObject root = Place("Enemie");
		Box("Trigger", trigger, root);
		GameObject c = Box("Capsule", capsule, root);
		// The model needs an Animation because tests check it for the "tirarse" clip through the
		// path "Capsule/<model>".
		Add<Animation>(Place(model, null, c));
		// CapsuleSlowMotion is a bare child with no components, placed beside the model under the
		// capsule.
		Place("CapsuleSlowMotion", null, c);
		return root;
	}

	/// <summary>
	/// transform.Find returns null for a child name that does not exist, so a misspelt child makes
	/// this line throw NullReferenceException instead of adding the component elsewhere.
	/// </summary>
	T On<T>(GameObject root, string child) where T : Component { return root.transform.Find(child).gameObject.AddComponent<T>(); }

	[Fact]
	public void SpikesTackleTheRunner()
	{
		FoxfRunner runner = StoryFox();
		GameObject spikes = Box("Pinchos", new Vector3(0, 0, 5));
		Add<AudioSource>(spikes);
		Add<PinchosTrigger>(spikes);
		Host.Frame();
		MoveTo(spikes);
		// Reaching the PinchosTrigger box sets placaje and zeroes the runner's gravity.
		Assert.True(runner.placaje);
		Assert.Equal(0, runner.gravity);
		Assert.True(spikes.audio.isPlaying);
		NoErrors();
	}

	[Fact]
	public void ARollingBarrelThatHitsTheRunnerTacklesIt()
	{
		FoxfRunner runner = StoryFox();
		GameObject barrel = Box("Barril", new Vector3(0, 0, 3));
		// The barrel is solid rather than a trigger, so it reaches the runner only through a
		// physics collision, and with gravity off it keeps its height.
		barrel.collider.isTrigger = false;
		Rigidbody body = Add<Rigidbody>(barrel);
		body.useGravity = false;
		Add<BarrilChoque>(barrel);
		Host.Frame();
		// After half a second at rest the runner is still untouched, which shows the barrel alone
		// at z 3 does not tackle.
		Host.Run(0.5f);
		Assert.False(runner.placaje);
		// At -4 on z for the one second run, the barrel travels about 4 units, from z 3 to near
		// -1, which carries it into the runner.
		body.velocity = new Vector3(0, 0, -4);
		Host.Run(1f);
		Assert.True(runner.placaje);
		NoErrors();
	}

	[Fact]
	public void AWebStopsTheRunnerOnTheGroundAndLetsAJumpThrough()
	{
		FoxfRunner runner = StoryFox();
		GameObject web = Place("Telarana");
		GameObject tela = Place("TelaArana", null, web);
		Add<BoxCollider>(tela);
		GameObject t = Box("trigger", new Vector3(0, 1, 5), web);
		// Scaled to 6 in height around y 1, the trigger reaches well above the web, so the runner
		// passing at y 3 still enters it.
		t.transform.localScale = new Vector3(1, 6, 1);
		Add<TriggerTelarana>(t);
		GameObject floor = Place("floor");
		// A default BoxCollider of size 1 scaled to 4 on z covers z 3 to 7 and has its top at y 0,
		// under the web.
		floor.transform.position = new Vector3(0, -0.5f, 5);
		floor.transform.localScale = new Vector3(1, 1, 4);
		Add<BoxCollider>(floor);
		Host.Frame();
		// Passing over at height 3 leaves the web a trigger and does not tackle, which stands for
		// a jump getting through.
		MoveTo(new Vector3(0, 3, 5));
		Assert.True(tela.collider.isTrigger);
		Assert.False(runner.placaje);
		// The web is made solid by hand to stand for a runner reaching it on the ground.
		tela.collider.isTrigger = false;
		MoveTo(new Vector3(0, 3, 12));
		// The node is set just above the web at z 5 and the controller is pushed 0.2 down, so it
		// collides with the now solid web collider and gets tackled.
		node.transform.position = new Vector3(0, 1.1f, 5);
		controller.Move(new Vector3(0, -0.2f, 0));
		Assert.True(runner.placaje);
		Assert.False(tela.collider.isTrigger);
		NoErrors();
	}

	[Fact]
	public void ATrapPinsTheRunnerUnlessItRunsInvisible()
	{
		FoxfRunnerUnl runner = EndlessFox();
		GameObject trap = Box("Cepo", new Vector3(0, 0, 5));
		CepoTrigger cepo = Add<CepoTrigger>(trap);
		// Each CepoTrigger is wired with its own clap Animation, a particle Renderer and that
		// renderer's Animation.
		cepo.animationTarget = Add<Animation>(trap);
		cepo.particleRender = Add<Renderer>(Place("particle"));
		cepo.particleAnim = cepo.particleRender.gameObject.AddComponent<Animation>();
		GameObject other = Box("Cepo2", new Vector3(0, 0, 15));
		CepoTrigger cepo2 = Add<CepoTrigger>(other);
		cepo2.animationTarget = Add<Animation>(other);
		cepo2.particleRender = Add<Renderer>(Place("particle2"));
		cepo2.particleAnim = cepo2.particleRender.gameObject.AddComponent<Animation>();
		Host.Frame();
		// While isInvisibleBoostUnl is set, the runner passes the second trap untackled and its
		// particles stay disabled.
		runner.isInvisibleBoostUnl = true;
		MoveTo(other);
		Assert.False(runner.placaje);
		Assert.False(cepo2.particleRender.enabled);
		runner.isInvisibleBoostUnl = false;
		MoveTo(trap);
		Assert.True(runner.placaje);
		Assert.True(cepo.animationTarget.IsPlaying("clap"));
		// A caught runner gets gravity 1000 and stays at z 4.9, which is compared to 3 decimals.
		Assert.Equal(1000, runner.gravity);
		Assert.Equal(4.9f, node.transform.position.z, 3);
		Assert.True(GameObject.FindWithTag("ouchCepo").audio.isPlaying);
		NoErrors();
	}

	[Fact]
	public void AFallTakesTheControlsAwayThenTackles()
	{
		FoxfRunnerUnl runner = EndlessFox();
		GameObject hole = Box("Caida", new Vector3(0, 0, 5));
		Add<AudioSource>(hole);
		Add<CaidaTriggerSound>(hole);
		Host.Frame();
		MoveTo(hole);
		// The controls, jump, crouch and boost are all taken away at once, before any tackle
		// happens.
		Assert.True(runner.invalidateControlls && runner.invalidateSalto && runner.invalidateAgacho && runner.invalidateBoost);
		Assert.False(runner.placaje);
		// 0.3 seconds later the fall has turned into a tackle with inHueco set.
		Host.Run(0.3f);
		Assert.True(runner.placaje);
		Assert.True(runner.inHueco);
		NoErrors();
	}

	// The story enemy: its trigger sends the capsule running across the runner's path.
	EnemiePlacaje Tackler()
	{
		// The trigger sits on the path at z 5 and the capsule waits 6 units to the side at x -6.
		GameObject root = Enemy("Malo01", new Vector3(0, 0, 5), new Vector3(-6, 0, 5));
		EnemiePlacaje e = On<EnemiePlacaje>(root, "Trigger");
		e.avisoChoque = On<AvisoChoqueEnemy>(root, "Capsule");
		// malo 1 marks the capsule as the first enemy kind, which the tackle reports through
		// isChoqueMalo1.
		e.avisoChoque.malo = 1;
		return e;
	}

	[Fact]
	public void AnEnemyRunsAtTheRunnerAndTacklesIt()
	{
		FoxfRunner runner = StoryFox();
		EnemiePlacaje e = Tackler();
		Host.Frame();
		MoveTo(e.gameObject);
		// 0.6 seconds gives the capsule time to run across to the runner.
		Host.Run(0.6f);
		Assert.True(runner.placaje);
		Assert.True(runner.isChoqueMalo1);
		Assert.True(e.transform.parent.Find("Capsule/Malo01").animation.IsPlaying("tirarse"));
		// 1.5 seconds after the tackle the whole enemy root has been deactivated.
		Host.Run(1.5f);
		Assert.False(e.transform.parent.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheShieldRepelsTheEnemy()
	{
		FoxfRunner runner = StoryFox();
		EnemiePlacaje e = Tackler();
		Host.Frame();
		// The shield is raised before the runner reaches the trigger.
		runner.ActiveGraphicEscudo();
		MoveTo(e.gameObject);
		Host.Run(0.6f);
		Assert.False(runner.placaje);
		Assert.True(GameObject.FindWithTag("shieldHit").audio.isPlaying);
		// The repelled capsule ends past x -5, back on the side it started from at -6.
		Assert.True(e.avisoChoque.transform.position.x < -5);
		NoErrors();
	}

	[Fact]
	public void ASlideDodgesTheLowEnemyAndAJumpTheTrip()
	{
		FoxfRunner runner = StoryFox();
		GameObject body = Place("body", null, node);
		// The runner's body on layer 10 is a kinematic trigger with a Rigidbody, since Unity
		// reports trigger contacts only when one of the two colliders has a Rigidbody.
		body.layer = 10;
		Add<BoxCollider>(body).isTrigger = true;
		Add<Rigidbody>(body).isKinematic = true;
		AvisoChoqueEnemy low = Add<AvisoChoqueEnemy>(Box("low", new Vector3(0, 0, 5)));
		// malo 2 is the low enemy and malo 3 the trip enemy, and the final tackle reports
		// isChoqueMalo2.
		low.malo = 2;
		AvisoChoqueEnemy trip = Add<AvisoChoqueEnemy>(Box("trip", new Vector3(0, 0, 15)));
		trip.malo = 3;
		Host.Frame();
		// Sliding under the low enemy avoids the tackle and slows time to 0.1.
		runner.isDown = true;
		MoveTo(low.gameObject);
		Host.Run(0.3f);
		Assert.False(runner.placaje);
		Assert.Equal(0.1f, Time.timeScale);
		runner.isDown = false;
		// Jumping over the trip enemy leaves its attack flag unset.
		runner.saltando = true;
		MoveTo(trip.gameObject);
		Host.Run(1.5f);
		Assert.False(runner.placaje);
		Assert.False(trip.attack);
		runner.saltando = false;
		// With attack forced on and no slide, going back to the low enemy tackles the runner.
		trip.attack = true;
		MoveTo(low.gameObject);
		Host.Run(2f);
		Assert.True(runner.placaje && runner.isChoqueMalo2);
		NoErrors();
	}

	// The endless enemy, waiting for the runner at its own speed.
	EnemieTrigger1UNL EndlessEnemy()
	{
		GameObject root = Enemy("Malo01", new Vector3(0, 0, 5), new Vector3(-6, 0, 5));
		EnemieTrigger1UNL e = On<EnemieTrigger1UNL>(root, "Trigger");
		// With velocity 15, the test shows a runner at speed 20 draws no attack, while a runner at
		// speed 15 does.
		e.velocity = 15;
		e.capsulaChoque = On<CapsuleEnemyUNL1>(root, "Capsule");
		return e;
	}

	[Fact]
	public void AnEndlessEnemyAttacksOnlyAtItsSpeedAndCountsWhenRepelled()
	{
		scoreGlobalUNL global = Global();
		FoxfRunnerUnl runner = EndlessFox();
		EnemieTrigger1UNL e = EndlessEnemy();
		Host.Frame();
		runner.speed = 20;
		MoveTo(e.gameObject);
		Host.Run(0.6f);
		// At speed 20 the capsule never leaves x -6.
		Assert.Equal(-6, e.capsulaChoque.transform.position.x);
		// Stepping back to z -5 lets the next move enter the trigger again.
		MoveTo(new Vector3(0, 0, -5));
		runner.speed = 15;
		runner.ActiveGraphicEscudo();
		MoveTo(e.gameObject);
		Host.Run(3f);
		Assert.False(runner.placaje);
		// A shield repel adds one to the global malos count, and the capsule returns to x -6.
		Assert.Equal(1, global.malos);
		Assert.Equal(-6, e.capsulaChoque.transform.position.x);
		NoErrors();
	}

	[Fact]
	public void AnEndlessEnemyThatMissesTheRunnerStopsAtItsMarkCountsAndGoesBack()
	{
		scoreGlobalUNL global = Global();
		FoxfRunnerUnl runner = EndlessFox();
		EnemieTrigger1UNL e = EndlessEnemy();
		Host.Frame();
		runner.speed = 15;
		// The runner passes the trigger 0.1 off centre and leaves again, so the enemy misses; it
		// is still counted and its capsule is back at x -6 after 2 seconds.
		MoveTo(new Vector3(0.1f, 0, 5));
		MoveTo(new Vector3(0, 0, -5));
		Host.Run(2f);
		Assert.False(runner.placaje);
		Assert.Equal(1, global.malos);
		Assert.Equal(-6, e.capsulaChoque.transform.position.x);
		NoErrors();
	}

	[Fact]
	public void AnEndlessEnemyTacklesAtItsSpeedAndHidesFromABoost()
	{
		FoxfRunnerUnl runner = EndlessFox();
		EnemieTrigger1UNL e = EndlessEnemy();
		Host.Frame();
		runner.speed = 15;
		runner.isInvisibleBoostUnl = true;
		MoveTo(e.gameObject);
		// Under an invisible boost the capsule is hidden at once and is shown again within 1.6
		// seconds.
		Assert.False(e.capsulaChoque.gameObject.activeSelf);
		Host.Run(1.6f);
		Assert.True(e.capsulaChoque.gameObject.activeSelf);
		MoveTo(new Vector3(0, 0, -5));
		runner.isInvisibleBoostUnl = false;
		MoveTo(e.gameObject);
		Host.Run(0.6f);
		Assert.True(runner.placaje && runner.isChoqueMalo1);
		NoErrors();
	}

	[Fact]
	public void TheEndlessLowEnemyMissesASlideAndTheTripMissesAJump()
	{
		FoxfRunnerUnl runner = EndlessFox();
		// The endless low and trip enemies are bare capsule scripts on boxes, with no trigger in
		// front of them.
		CapsuleEnemyUNL2 low = Add<CapsuleEnemyUNL2>(Box("low", new Vector3(0, 0, 5)));
		CapsuleEnemyUNL3 trip = Add<CapsuleEnemyUNL3>(Box("trip", new Vector3(0, 0, 15)));
		Host.Frame();
		runner.isDown = true;
		MoveTo(low.gameObject);
		runner.isDown = false;
		runner.saltando = true;
		MoveTo(trip.gameObject);
		Assert.False(runner.placaje);
		runner.saltando = false;
		MoveTo(low.gameObject);
		Assert.True(runner.placaje && runner.isChoqueMalo2);
		NoErrors();
	}

	[Fact]
	public void SlowMotionLastsOneSecondOrEndsAtItsExit()
	{
		EndlessFox();
		Add<SlowMotionEnter>(Box("enter", new Vector3(0, 0, 5)));
		Add<SlowMotionExit>(Box("exit", new Vector3(0, 0, 10)));
		Host.Frame();
		// Entering the slow-motion box drops the time scale to 0.1, and after 1.1 seconds it is
		// back to 1 on its own.
		MoveTo(new Vector3(0, 0, 5));
		Assert.Equal(0.1f, Time.timeScale);
		Host.Run(1.1f);
		Assert.Equal(1f, Time.timeScale);
		MoveTo(new Vector3(0, 0, -5));
		MoveTo(new Vector3(0, 0, 5));
		Assert.Equal(0.1f, Time.timeScale);
		// On the second pass the exit box at z 10 restores the normal time scale straight away,
		// without waiting for the second to run out.
		MoveTo(new Vector3(0, 0, 10));
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	// Screen buttons centred on the screen, placed by their pixel insets.
	static GUITexture Inset(string name, float x, float y, float w)
	{
		GameObject go = Place(name);
		// A GUITexture at viewport (0.5, 0.5) with zero scale is sized by its pixelInset alone,
		// measured from the screen centre.
		go.transform.position = new Vector3(0.5f, 0.5f, 0);
		go.transform.localScale = Vector3.zero;
		GUITexture t = Add<GUITexture>(go);
		t.pixelInset = new Rect(x, y, w, w);
		return t;
	}

	static Vector2 Centre(GUITexture t)
	{
		Rect r = t.pixelInset;
		// The centre is half the screen plus the inset origin and half its size; for example,
		// inset (-150, 0, 100) on an 800×600 screen gives (300, 350). The integer division drops
		// half a pixel when the width or height is odd.
		return new Vector2(Screen.width / 2 + r.x + r.width / 2, Screen.height / 2 + r.y + r.height / 2);
	}

	TroncoVaTrigger FallingTree()
	{
		GameObject root = Place("Tronco");
		Sound("TroncoVA", root);
		GameObject trigger = Box("trigger", new Vector3(0, 0, 5), root);
		Add<AudioSource>(trigger);
		TroncoVaTrigger t = Add<TroncoVaTrigger>(trigger);
		t.animationTarget = Add<Animation>(root);
		// Every button has a zero-size inset at the screen centre, so Centre returns the same
		// point for all five.
		t.button1 = Inset("b1", 0, 0, 0); t.button2 = Inset("b2", 0, 0, 0); t.button3 = Inset("b3", 0, 0, 0);
		t.button4 = Inset("b4", 0, 0, 0); t.button5 = Inset("b5", 0, 0, 0);
		return t;
	}

	[Fact]
	public void TappingTheFiveButtonsInOrderJumpsTheFallingTree()
	{
		FoxfRunner runner = StoryFox();
		TroncoVaTrigger tree = FallingTree();
		Host.Frame();
		MoveTo(tree.gameObject);
		// The tree trigger slows time to 0.1, takes the controls away and starts the "TroncoCae"
		// clip.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(runner.invalidateControlls);
		Assert.True(tree.animationTarget.IsPlaying("TroncoCae"));
		foreach (GUITexture b in new[] { tree.button1, tree.button2, tree.button3, tree.button4, tree.button5 }) Host.Tap(Centre(b));
		// After the fifth tap, time is back to normal and the last button is coloured green.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Color.green, tree.button5.color);
		MoveTo(new Vector3(0, 0, 12));
		// Past the tree at z 12 the runner is forced to jump and has its controls back.
		Assert.True(runner.forceSalto);
		Assert.False(runner.invalidateControlls);
		// Five frames later the buttons are disabled.
		Host.Frames(5);
		Assert.False(tree.button1.enabled);
		NoErrors();
	}

	[Fact]
	public void AButtonOutOfOrderLetsTheTreeFall()
	{
		FoxfRunner runner = StoryFox();
		TroncoVaTrigger tree = FallingTree();
		Host.Frame();
		MoveTo(tree.gameObject);
		Host.Tap(Centre(tree.button1));
		Host.Tap(Centre(tree.button3));
		// The second tap is taken as out of order: button 1 turns red, time returns to 1, and no
		// forced jump follows.
		Assert.Equal(Color.red, tree.button1.color);
		Assert.Equal(1f, Time.timeScale);
		MoveTo(new Vector3(0, 0, 12));
		Assert.False(runner.forceSalto);
		Assert.True(GameObject.FindWithTag("nopeSound").audio.isPlaying);
		NoErrors();
	}

	EntraPregunta01 Quiz()
	{
		EntraPregunta01 q = Add<EntraPregunta01>(Box("pregunta", new Vector3(0, 0, 5)));
		// pregCorrecta 2 makes preg2 the right answer.
		q.pregCorrecta = 2;
		// Three 100-pixel squares sit side by side with left edges at -150, -50 and 50 from the
		// centre, so together they cover -150 to 150 horizontally.
		q.preg1 = Inset("p1", -150, 0, 100); q.preg2 = Inset("p2", -50, 0, 100); q.preg3 = Inset("p3", 50, 0, 100);
		// The exit trigger at z 15 shares the three answer textures so that it can act on them.
		q.saleScript = Add<SalePregunta>(Box("sale", new Vector3(0, 0, 15), Place("Sale")));
		q.saleScript.preg1 = q.preg1; q.saleScript.preg2 = q.preg2; q.saleScript.preg3 = q.preg3;
		return q;
	}

	[Fact]
	public void TheRightAnswerJumpsAtTheQuizExit()
	{
		FoxfRunner runner = StoryFox();
		EntraPregunta01 q = Quiz();
		Host.Frame();
		MoveTo(q.gameObject);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(q.preg2.enabled);
		Host.Tap(Centre(q.preg2));
		Assert.Equal(Color.green, q.preg2.color);
		Assert.Equal(1f, Time.timeScale);
		MoveTo(q.saleScript.gameObject);
		// 0.3 seconds after the exit, a right answer forces a jump; past z 25 the jump flag and
		// the control lock are both clear.
		Host.Run(0.3f);
		Assert.True(runner.forceSalto);
		MoveTo(new Vector3(0, 0, 25));
		Assert.False(runner.forceSalto);
		Assert.False(runner.invalidateControlls);
		NoErrors();
	}

	[Fact]
	public void AWrongAnswerRunsOnWithoutAJump()
	{
		FoxfRunner runner = StoryFox();
		EntraPregunta01 q = Quiz();
		Host.Frame();
		MoveTo(q.gameObject);
		Host.Tap(Centre(q.preg1));
		Assert.Equal(Color.red, q.preg1.color);
		MoveTo(q.saleScript.gameObject);
		Host.Run(0.3f);
		Assert.False(runner.forceSalto);
		// After a wrong answer, the exit leaves the answer disabled and forces no jump.
		Assert.False(q.preg1.enabled);
		NoErrors();
	}

	// The rope: its trigger slows the run, a tap on the rope cuts it, and the ramp ahead launches the runner.
	TriggerSalta Rope(out Vector2 rope)
	{
		// The camera, tagged MainCamera and placed at z -10, is the one whose screen point for the
		// rope the test taps.
		GameObject cam = Place("Main Camera", "MainCamera");
		Add<Camera>(cam).transform.position = new Vector3(0, 0, -10);
		GameObject root = Place("Cascada");
		GameObject cuerda = Box("Cuerda", new Vector3(20, 0, 20), root);
		Add<AudioSource>(cuerda);
		GameObject salta = Box("SaltarTrigger", new Vector3(0, 0, 15), root);
		Add<AudioSource>(salta);
		TriggerSalta jump = Add<TriggerSalta>(salta);
		jump.rampa = Add<BoxCollider>(Place("rampa"));
		RayCastToCuerda cut = Add<RayCastToCuerda>(cuerda);
		cut.saltaScript = jump;
		cut.animationTarget = Add<Animation>(Place("palanca"));
		cut.explosionAnim = Add<Animation>(Place("explosion"));
		cut.explosionObject = cut.explosionAnim.gameObject;
		Add<Renderer>(cut.explosionObject);
		TriggerCortarCuerda t = Add<TriggerCortarCuerda>(Box("cortar", new Vector3(0, 0, 5), root));
		t.lanzaScript = cut;
		t.explica = Place("explica");
		Add<Renderer>(t.explica);
		// The rope at (20, 0, 20) is projected through this camera, so moving either one changes
		// the point the tests tap.
		rope = Host.ScreenPoint(cam.camera, cuerda.transform.position);
		return jump;
	}

	[Fact]
	public void CuttingTheRopeLaunchesTheRunnerFromTheRamp()
	{
		FoxfRunner runner = StoryFox();
		Vector2 rope;
		TriggerSalta jump = Rope(out rope);
		Host.Frame();
		MoveTo(new Vector3(0, 0, 5));
		// The cut trigger slows time to 0.01 and blocks the jump.
		Assert.Equal(0.01f, Time.timeScale);
		Assert.True(runner.invalidateSalto);
		// Tapping the rope's screen point marks the jump as cut and restores time.
		Host.Tap(rope);
		Assert.True(jump.cortado);
		Assert.Equal(1f, Time.timeScale);
		MoveTo(jump.gameObject);
		// At the jump trigger, a cut rope sets speed 30, forces the jump and makes the ramp a
		// trigger; 2.3 seconds later the controls are free and the Cascada root is inactive.
		Assert.Equal(30, runner.speed);
		Assert.True(runner.forceSalto);
		Assert.True(jump.rampa.isTrigger);
		Host.Run(2.3f);
		Assert.False(runner.invalidateControlls || runner.invalidateSalto);
		Assert.False(jump.transform.parent.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AnUncutRopeLeavesTheRampSolid()
	{
		FoxfRunner runner = StoryFox();
		Vector2 rope;
		TriggerSalta jump = Rope(out rope);
		Host.Frame();
		MoveTo(new Vector3(0, 0, 5));
		// A tap at (0.1, 0.1) of the screen misses the rope, so nothing is cut.
		Host.Tap(ScreenAt(0.1f, 0.1f));
		Assert.False(jump.cortado);
		MoveTo(new Vector3(0, 0, 10));
		// Time is back to 1 by z 10 even though nothing was cut, and the ramp stays solid with no
		// forced jump.
		Assert.Equal(1f, Time.timeScale);
		MoveTo(jump.gameObject);
		Assert.False(jump.rampa.isTrigger);
		Assert.False(runner.forceSalto);
		NoErrors();
	}

	static int Live(string name)
	{
		int n = 0;
		// Names are matched exactly, so clones are counted under the "(Clone)" suffix that
		// Instantiate adds.
		foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject))) if (go.name == name && go.activeInHierarchy) n++;
		return n;
	}

	[Fact]
	public void TheRunnerSetsLogsElephantsAndCarsGoingOneAfterAnother()
	{
		StoryFox();
		GameObject logs = Place("Desparrame");
		Place("Tronco", null, logs);
		// maxTroncos 2 caps the logs at two clones, and maxCoches 2 does the same for the cars
		// below.
		Add<Desparrame>(logs).maxTroncos = 2;
		Add<ActivaDesparrame>(Box("activa", new Vector3(0, 0, 5), logs));
		GameObject herd = Place("Elefantes");
		for (int i = 1; i <= 2; i++)
		{
			MoveElefante e = Add<MoveElefante>(Place("Elefante0" + i, null, herd));
			Sound("SoundGritando", e.gameObject);
			e.velocity = 10;
		}
		ElefanteCruzando crossing = Add<ElefanteCruzando>(herd);
		crossing.numObjects = 2;
		crossing.seconds = 1;
		Add<ActivaElefante>(Box("activa", new Vector3(0, 0, 5), herd));
		GameObject cars = Place("Coches");
		Place("CocheA", null, cars);
		Place("CocheB", null, cars);
		Add<AdelantaCoches>(cars).maxCoches = 2;
		Add<CochesCuestaTrigger>(Box("activa", new Vector3(0, 0, 5), cars));
		Host.Frame();
		// Before the runner reaches any trigger, no log or car clones exist.
		Assert.Equal(0, Live("Tronco(Clone)") + Live("CocheA(Clone)"));
		MoveTo(new Vector3(0, 0, 5));
		Assert.Equal(1, Live("Tronco(Clone)"));
		Assert.Equal(1, Live("CocheB(Clone)"));
		// Half a second in, only the first elephant has moved past z 4; the second one, released
		// at a one-second interval, is still at 0.
		Host.Run(0.5f);
		Assert.True(herd.transform.Find("Elefante01").position.z > 4);
		Assert.Equal(0, herd.transform.Find("Elefante02").position.z);
		Host.Run(3f);
		Assert.True(herd.transform.Find("Elefante02").position.z > 4);
		// By 3.5 seconds both logs and two CocheA clones exist, and three seconds later there are
		// still two, so the cap holds.
		Assert.Equal(2, Live("Tronco(Clone)"));
		Assert.Equal(2, Live("CocheA(Clone)"));
		Host.Run(3f);
		Assert.Equal(2, Live("CocheA(Clone)"));
		NoErrors();
	}

	[Fact]
	public void TheRunnerDropsTheBallsAndReleasesThePendulum()
	{
		StoryFox();
		GameObject balls = Place("Bolas");
		for (int i = 1; i <= 4; i++) Add<Rigidbody>(Place("Sphere0" + i, null, balls));
		Bolas b = Add<Bolas>(balls);
		GameObject catcher = Box("activa", new Vector3(0, 0, 5), balls);
		Add<ActivaBolas>(catcher);
		GameObject pendulum = Place("Pendulo");
		Rigidbody bola = Add<Rigidbody>(Place("Bola", null, pendulum));
		Add<PenduloChoque>(pendulum);
		Add<AvisaPendulo>(Box("avisa", new Vector3(0, 0, 5), pendulum));
		Host.Frame();
		// Before the trigger the spheres are inactive and the pendulum ball is kinematic;
		// afterwards the spheres are active and the ball is released, falling below y -0.5 within
		// half a second.
		Assert.False(balls.transform.Find("Sphere01").gameObject.activeSelf);
		Assert.True(bola.isKinematic);
		MoveTo(new Vector3(0, 0, 5));
		Assert.True(b.startBolas);
		Assert.True(balls.transform.Find("Sphere04").gameObject.activeSelf);
		Assert.False(bola.isKinematic);
		Host.Run(0.5f);
		Assert.True(bola.transform.position.y < -0.5f);
		GameObject ball = Place("ball");
		GameObject piece = Box("piece", catcher.transform.position, ball);
		// A piece on layer 9 with gravity off stays at the catcher's position, which stops
		// startBolas and hides the piece's parent ball within three frames.
		piece.layer = 9;
		Add<Rigidbody>(piece).useGravity = false;
		Host.Frames(3);
		Assert.False(b.startBolas);
		Assert.False(ball.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheRunnerSetsTheCarsAndTheVanDriving()
	{
		StoryFox();
		GameObject crossing = Place("cruce");
		moveCar car = Add<moveCar>(Place("car", null, crossing));
		Add<triggerCar>(Box("trigger", new Vector3(0, 0, 5), crossing)).car = car;
		PersecucionTrigger chase = Add<PersecucionTrigger>(Box("persecucion", new Vector3(0, 0, 5)));
		Place("Coche3", null, chase.gameObject);
		GameObject van = Box("furgoneta", new Vector3(0, 0, 5));
		GameObject coche = Place("Coche3", null, van);
		Add<AudioSource>(coche);
		Add<Animation>(Place("Malo01", null, coche));
		Add<FurgonetaTrigger>(van);
		Host.Frame();
		// The car starts at local x 15 and has moved below 10 one second after the trigger.
		Assert.Equal(15, car.transform.localPosition.x);
		MoveTo(new Vector3(0, 0, 5));
		Assert.True(coche.audio.isPlaying);
		Assert.True(coche.transform.Find("Malo01").animation.IsPlaying("Malo1_Barril"));
		Host.Run(1f);
		// Abs allows the crossing to have been mirrored on x, as long as its scale magnitude stays
		// 1.
		Assert.Equal(1, Mathf.Abs(crossing.transform.localScale.x));
		Assert.True(car.transform.localPosition.x < 10);
		// Both Coche3 objects, the chase one and the van one, have moved behind z 0 after a
		// second.
		Assert.True(chase.transform.Find("Coche3").position.z < 0);
		Assert.True(coche.transform.position.z < 0);
		NoErrors();
	}
}
