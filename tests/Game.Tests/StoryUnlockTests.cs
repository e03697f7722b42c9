// A story stage ridden to its end: the turbo screen between stage 5 and its results, and the combo and plus
// counters shown as the runner takes shoes in a row.
using UnityEngine;
using Xunit;

public class StoryUnlockTests : Stage
{
	ScoreManagerGlobal global;
	FoxfRunner fox;
	Transform node;

	static AudioSource Sound(string name, GameObject parent) { return Add<AudioSource>(Place(name, null, parent)); }

	// The game as the stage select leaves it: the global score manager, the stage to play.
	void Game(int stage)
	{
		GameObject g = Place("ScoreManagerGlobal", "ScoreManager");
		Add<AudioSource>(g);
		global = Add<ScoreManagerGlobal>(g);
		global.sceneToLoad = stage;
	}

	// A stage's scene: fourteen waypoints five apart along z, the runner, its rail camera, and last the stage's score.
	void Scene()
	{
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
		for (int i = 1; i <= 14; i++) Place("point" + i.ToString("000"), null, path).transform.position = new Vector3(0, 0, 5 * i);
		GameObject foxNode = Place("FoxNode", "FoxTag");
		Place("Rail", null, foxNode);
		Place("Trail_prueba", null, foxNode);
		GameObject col = Place("Collision_Node", "FoxCollider", foxNode);
		col.layer = 8;
		Add<CharacterController>(col);
		foreach (string s in new[] { "pisadaHierva", "pisadaTierra", "pisadaAsfalto", "pisadaAgua", "pisadaMadera", "jumpSound", "jumpVoiceSound", "deslizSound" }) Sound(s, col);
		Add<AnimationFox>(col);
		Add<Animation>(Place("FoxMalla", "FoxMalla"));
		fox = Add<FoxfRunner>(foxNode);
		fox.speed = 10;
		fox.gravity = 20;
		node = col.transform;
		GameObject rail = Place("RailCamera");
		rail.transform.position = new Vector3(0, 0, 5);
		Add<CameraRunner>(rail);
		GameObject cam = Place("Main Camera", "MainCamera", Place("CamNode"));
		Add<FollowNode>(cam.transform.parent.gameObject);
		Add<Camera>(cam);
		Add<Animation>(cam);
		Add<GUITexture>(Place("Cracked", "CrackedScreen"));
		GameObject score = Place("StageScore", "falseScore");
		Sound("Audioclip1", score);
		Add<StageScore>(score);
	}

	// Runs until the runner has passed z, or the stage asked for a level.
	void RunTo(float z)
	{
		for (int i = 0; i < 3000 && node.position.z < z && Device.levelsAsked.Count == 0; i++) Host.Frame();
	}

	[Fact]
	public void StageFiveUnlocksTheTurboOnItsScreenBeforeItsResultsAndOnlyOnce()
	{
		Game(5);
		Scene();
		RunTo(1000);
		Host.Run(2.5f);
		Assert.Equal(new[] { "Nuevo_PWU_Turbo" }, Device.levelsAsked);
		Add<NewPowerUpmanager>(Place("NewPowerUp"));		// the turbo screen's scene, loaded
		Host.Run(5.1f);
		Assert.Equal(new[] { "Nuevo_PWU_Turbo", "ScoresFinalStage" }, Device.levelsAsked);
		Assert.True(global.turbo);
		Assert.Equal(6, global.sceneToLoad);
		Scene();											// stage 6: a finger held still boosts once the start is over
		Host.Run(2.2f);
		Device.Touch(TouchPhase.Began, ScreenAt(0.5f, 0.5f));
		Host.Frame();
		for (int i = 0; i < 20; i++) { Device.Touch(TouchPhase.Stationary, ScreenAt(0.5f, 0.5f)); Host.Frame(); }
		Assert.Equal(20, fox.speed);
		Restart();											// stage 5 played again in a later run
		Game(5);
		Scene();
		RunTo(1000);
		Host.Run(2.5f);
		Assert.Equal(new[] { "4" }, Device.levelsAsked);
		Assert.Empty(Device.errors);
	}

	// A shoe on the path as the stage holds it: its trigger, its PierdeCombo and its particles.
	static void Shoe(float z)
	{
		GameObject shoe = Place("Zapatilla");
		shoe.transform.position = new Vector3(0, 1, z);
		BoxCollider box = Add<BoxCollider>(shoe);
		box.isTrigger = true;
		box.size = new Vector3(10, 4, 1);
		Add<AudioSource>(shoe);
		Place("PierdeCombo", null, shoe);
		GameObject particles = Place("ParticulaZ", null, shoe);
		Add<ParticleEmitter>(particles);
		Add<disableParticle>(particles);
		Add<Zapatilla>(shoe);
	}

	[Fact]
	public void ShoesTakenInARowShowTheComboAndTheShoesPointsThenFade()
	{
		Game(2);
		GameObject combo = PickupTests.Digits("ComboCount", null, "Num_Combo0", "Decenas", "Unidades");
		Add<Renderer>(Place("Combo", null, combo));
		Add<Animation>(combo);
		Add<comboSprites>(combo);
		Add<comboAnim>(combo);
		GameObject plus = PickupTests.Digits("PlusPunt", null, "Num_ComboS0", "Centenas", "Decenas", "Unidades");
		Add<Renderer>(Place("Combos+", null, plus));
		Add<plusSprites>(plus);
		Add<animPlusPunt>(plus);
		for (int i = 1; i <= 3; i++) Shoe(10 + 5 * i);
		Scene();
		Host.Frames(2);
		Assert.Equal("", PickupTests.Shown(combo) + PickupTests.Shown(plus));
		for (int i = 1; i <= 3; i++)
		{
			RunTo(12 + 5 * i);
			Assert.Equal(i.ToString(), PickupTests.Shown(combo));
			Assert.Equal("0" + i + "0", PickupTests.Shown(plus));
			Assert.True(combo.GetComponent<Animation>().IsPlaying("comboCount"));
			Assert.True(combo.transform.Find("Combo").renderer.sharedMaterial.color.a > 0.5f);
			Assert.True(plus.transform.Find("Combos+").renderer.sharedMaterial.color.a > 0.9f);
		}
		Host.Run(2f);
		Assert.False(combo.activeSelf || plus.activeSelf);
		Assert.Empty(Device.errors);
	}
}
