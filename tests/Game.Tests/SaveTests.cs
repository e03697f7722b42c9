// The endless mode's saved state (scoreGlobalUNL in PlayerPrefs) and the coin counters that show it.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test sets state on the endless score object, calls NewRun and reads the state back, so an
/// assert passes only for what came through that new run.
/// </summary>
public class SaveTests : RunEndStage
{
	[Fact]
	public void CoinsBankedAtGameOverAreShownInTheNextRun()
	{
		scoreGlobalUNL g = Global();
		g.totalCoins = 1000;
		gameOverWin w = Over();
		RunCoins(60);
		w.setInitialMission();
		g.finishMission(Mission(g, 1));
		w.storeCam.enabled = true;
		Host.Run(3.5f);
		Tap(w.mContinueCollider);
		Die(700).customStart();

		NewRun();
		g = Global();
		UILabel store = Add<UILabel>(Place("coinsStore"));
		Add<totalCoinsStore>(store.gameObject);
		TextMesh end = Add<TextMesh>(Place("coinsEnd"));
		Add<totalCoinsUnlTextMesh>(end.gameObject);
		Host.Frame();
		// The store counter pads to six digits while the end counter prints the bare number. 1160
		// is above 1000 banked plus 60 run coins, so the counters show the bank after everything
		// the run and the game over added.
		Assert.Equal("001160", store.text);
		Assert.Equal("1160", end.text);
		Assert.Equal(700, g.maxDistance01);
		// The active missions start as 0, 1, 2; finishing mission 1 takes it out of the three and
		// brings in 3, giving 0, 2, 3.
		Assert.Equal(new[] { 0, 2, 3 }, new[] { g.activeM1.num, g.activeM2.num, g.activeM3.num });
		Assert.Equal(2, Mission(g, 1).estado);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void UnlocksSelectionsAndPowerUpLevelsOutliveARun()
	{
		scoreGlobalUNL g = Global();
		// The chained assignment sets all eight flags to 1 in one statement.
		g.character03 = g.bike02 = g.custom07 = g.city = g.route = g.history = g.packPower = g.shouldTuto = 1;
		g.selectedCharacter = 3;
		g.selectedBike = 2;
		g.numImanPU = 4;
		g.numBoost02PU = 2;
		g.numextraLifePU = 5;
		g.doubleCoin = 2;
		g.maxDistance03 = 4321;
		g.writeToDisk();

		NewRun();
		g = Global();
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { g.character03, g.bike02, g.custom07, g.city, g.route, g.history, g.packPower, g.shouldTuto });
		// selectedCustom is never set here, yet it comes back as 1.
		Assert.Equal(new[] { 3, 2, 1 }, new[] { g.selectedCharacter, g.selectedBike, g.selectedCustom });
		Assert.Equal(new[] { 4, 2, 5, 0 }, new[] { g.numImanPU, g.numBoost02PU, g.numextraLifePU, g.numTurboPU });
		Assert.Equal(2, g.doubleCoin);
		Assert.Equal(4321, g.maxDistance03);
		// numTurboPU and character02 were never set and come back 0, so only the values written
		// return.
		Assert.Equal(0, g.character02);
	}

	[Fact]
	public void MissionProgressAndTheMonthlyMissionOutliveARun()
	{
		scoreGlobalUNL g = Global();
		Assert.Equal(new[] { 0, 1, 2 }, new[] { g.activeM1.num, g.activeM2.num, g.activeM3.num });
		Assert.Equal("M34numCompletado", Mission(g, 34).numCompletadoKey);
		Assert.Equal(5, Mission(g, 34).dificult);
		g.activeM3.numCompletado = 7;
		// Finishing the mission in the first slot shifts the others down: 0, 1, 2 becomes 1, 2, 3,
		// and the 7 set on the third slot's mission now reads from the second slot.
		g.finishMission(g.activeM1);
		g.finishMonthlyMission(g.activeMonthly);
		int coins = g.totalCoins;
		// A second finish of the same monthly mission must pay nothing, so the bank stays where
		// the first finish left it.
		g.finishMonthlyMission(g.activeMonthly);
		Assert.Equal(coins, g.totalCoins);
		g.writeToDisk();

		NewRun();
		g = Global();
		Assert.Equal(new[] { 1, 2, 3 }, new[] { g.activeM1.num, g.activeM2.num, g.activeM3.num });
		Assert.Equal(7, g.activeM2.numCompletado);
		Assert.Equal(2, Mission(g, 0).estado);
		Assert.Equal(2, g.activeMonthly.estado);
		// The monthly mission's number is 100 plus the current month.
		Assert.Equal(100 + System.DateTime.Now.Month, g.activeMonthly.num);
		Assert.Equal(49, g.missionsNoComplete.length);
	}

	[Fact]
	public void CoinCountersFollowTheBankAndStayBlankWithoutIt()
	{
		// No scoreGlobalUNL exists yet, so the store counter must leave its text as it is and log
		// no error.
		UILabel store = Add<UILabel>(Place("coinsStore"));
		store.text = "-";
		Add<totalCoinsStore>(store.gameObject);
		Host.Frames(2);
		Assert.Equal("-", store.text);
		Assert.Empty(Device.errors);

		scoreGlobalUNL g = Global();
		TextMesh end = Add<TextMesh>(Place("coinsEnd"));
		Add<totalCoinsUnlTextMesh>(end.gameObject);
		Host.Frame();
		Assert.Equal("0", end.text);
		// The end counter reads the bank each frame, so a later change shows on the next frame.
		g.totalCoins = 123456;
		Host.Frame();
		Assert.Equal("123456", end.text);
		Assert.Empty(Device.errors);
	}
}
