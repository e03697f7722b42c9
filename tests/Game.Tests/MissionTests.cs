// Endless-mode missions: the mission screens show the three active missions, the run counts their progress,
// and a completed mission pays and is replaced by the next.
using System.Reflection;
using UnityEngine;
using Xunit;

// What the endless scenes hold for these jobs: the translator, the saved state (scoreGlobalUNL) and the
// "mission completed" logo.
public abstract class UnlStage : Stage
{
	protected UnlStage()
	{
		GameGlobal.Instance = null;
		Add<Translate>(Place("00_GameGlobal", "GameGlobal"));
	}

	protected static scoreGlobalUNL Global() { return Add<scoreGlobalUNL>(Place("ScoreGlobalUNL", "ScoreGlobalUNL")); }

	protected static Animation Logo() { return Add<Animation>(Place("MCompleted", "MCompleted")); }

	protected static genericMision Mission(scoreGlobalUNL g, int num) { return (genericMision)g.missionsArray[num]; }

	// Gives each empty public field of a script (labels, text meshes, renderers, objects...) an object of its own.
	protected static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Place(f.Name, null, script.gameObject));
			else if (f.FieldType == typeof(Material)) f.SetValue(script, new Material());
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Camera))
			{
				GameObject go = Place(f.Name, null, script.gameObject);
				if (f.FieldType == typeof(TextMesh)) Add<MeshRenderer>(go);
				f.SetValue(script, go.AddComponent(f.FieldType));
			}
		}
		return script;
	}
}

public class MissionTests : UnlStage
{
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
		Device.systemLanguage = SystemLanguage.Japanese;
		Global();
		setUpMissions s = Screen();
		Host.Frames(2);
		Assert.False(s.m1Line1.enabled);
		Assert.Equal(0.7f, s.challenge1Line1CKF.characterSize);
		Assert.NotNull(s.challenge3Line2CKF.font);
		Assert.Equal("Ride 500 meters in a\nsingle race", s.challenge1Line1CKF.text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void WithoutTheSavedStateTheMissionScreenShowsNothing()
	{
		setUpMissions s = Screen();
		Host.Frames(2);
		Assert.Equal("", s.m1Line1.text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void MissionsStartAsTheFirstThreeWithTheirDifficulties()
	{
		scoreGlobalUNL g = Global();
		Assert.Equal(new[] { 0, 1, 2 }, new[] { g.activeM1.num, g.activeM2.num, g.activeM3.num });
		Assert.Equal(50, g.missionsNoComplete.length);
		Assert.Equal("M07estado", Mission(g, 7).estadoKey);
		Assert.Equal("M34numCompletado", Mission(g, 34).numCompletadoKey);
		Assert.Equal(5, Mission(g, 34).dificult);
		Assert.Equal(100 + System.DateTime.Now.Month, g.activeMonthly.num);
	}

	coinsCount Coins(scoreGlobalUNL g)
	{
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
		g.numImanPU = 2;
		ScoreLocalUnl s = Shoes();
		Assert.Equal(2, s.numImanPU);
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
		g.activeMonthly.estado = 0;
		g.activeMonthly = (genericMision)g.missionsMonthlyArray[1];
		g.activeMonthly.estado = 1;
		ScoreLocalUnl s = Shoes();
		s.shoes = 45;
		Host.Run(1.2f);
		Assert.Equal(2, g.activeMonthly.estado);
		Assert.Equal(4, g.numextraLifePU);
		Assert.Equal(4, PlayerPrefs.GetInt("numextraLifePU"));
		Assert.Equal(2, PlayerPrefs.GetInt("M102estado"));
	}
}
