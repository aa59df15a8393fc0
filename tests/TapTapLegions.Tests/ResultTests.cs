using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests
{
	static void Fight(int level, int unlock)
	{
		Battle.Start(level, unlock);
		PlayerLoop.Run(1f);
	}

	static void WinWithAKill()
	{
		CharacterBase enemy = Battle.Enemy(Chacter.ENA, 10f, 1f);
		PlayerLoop.Run(0.1f);
		enemy.beAttack(1000f, 0, Chacter.Peasants);
		// Hits every gate for 500, which ends the battle with the win screen that the tests then
		// find.
		foreach (GameObject gate in Battle.Gates) gate.GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
	}

	[Fact]
	public void PauseStopsTimeSavesTheSwitchesAndGoesBack()
	{
		// Level 5 is before the stage where leaving costs a life, so Back goes straight to the
		// map.
		Fight(5, 5);
		ZhanTingUI bar = Host.Build("ZhanTingUI", typeof(ZhanTingUI)).GetComponent<ZhanTingUI>();
		PlayerLoop.Run(0.1f);
		bar.clicked();
		PlayerLoop.Run(0.5f);
		pausedUI paused = Host.Find<pausedUI>();
		Assert.True(pausedUI.ispaused);
		// Pausing sets timeScale to about zero.
		Assert.True(Time.timeScale < 0.001f);
		paused.MusicBtn();
		paused.SoundBtn();
		// The pause menu's switches save under the same keys as the options.
		Assert.False(ES2.Load<bool>(Host.Save("MusicEff")));
		Assert.False(ES2.Load<bool>(Host.Save("SoundEff")));
		paused.PlayBtn();
		Assert.Equal(1f, Time.timeScale);
		PlayerLoop.Run(0.5f);
		Assert.False(pausedUI.ispaused);
		Assert.Null(Host.Find<pausedUI>());

		bar.clicked();
		PlayerLoop.Run(0.5f);
		Host.Find<pausedUI>().Back();
		Assert.Equal("maps", loadingCamera.nextSense);
		Assert.NotNull(Host.Find<loadingCamera>());
		// Even free leaving is reported to analytics as a failed level.
		Assert.Contains("FailLevel 5", Umeng.GA.Reports);
		Host.NoErrors();
	}

	[Fact]
	public void LeavingAStartedBattleAfterTheStartingLevelsCostsALife()
	{
		Fight(12, 12);
		ZhanTingUI bar = Host.Build("ZhanTingUI", typeof(ZhanTingUI)).GetComponent<ZhanTingUI>();
		PlayerLoop.Run(0.1f);
		bar.clicked();
		PlayerLoop.Run(0.5f);
		// At level 12, Back first asks through LostHeartTit.
		Host.Find<pausedUI>().Back();
		PlayerLoop.Run(0.5f);
		Host.Find<LostHeartTit>().close();
		PlayerLoop.Run(0.5f);
		// Closing LostHeartTit returns to the paused menu. The game stays paused and no curtain
		// starts.
		Assert.Null(Host.Find<LostHeartTit>());
		Assert.NotNull(Host.Find<pausedUI>());
		Assert.True(pausedUI.ispaused && Time.timeScale < 0.001f);
		Assert.Null(Host.Find<loadingCamera>());

		Host.Find<pausedUI>().Back();
		PlayerLoop.Run(0.5f);
		// Confirming costs one life (8 to 7), restores time, goes to the map and reports the
		// failure.
		Host.Find<LostHeartTit>().doOK();
		Assert.Equal("7", Global.GetItems10(ItemsEnum.Life));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("maps", loadingCamera.nextSense);
		Assert.NotNull(Host.Find<loadingCamera>());
		Assert.Contains("FailLevel 12", Umeng.GA.Reports);
		PlayerLoop.Run(0.5f);
		Assert.False(pausedUI.ispaused);
		Assert.Null(Host.Find<LostHeartTit>());
		Host.NoErrors();
	}

	[Fact]
	public void WinningAFirstClearPaysSavesAndPostsTheStage()
	{
		Fight(2, 2);
		Steamworks.SteamUserStats.Reset();
		Global.tapps = 0;
		// One press on the first deck card counts as one tap. It is saved as 1 later.
		Battle.Deck.clickItems[0].OnPress(true);
		WinWithAKill();
		waveDonetit result = Host.Find<waveDonetit>();
		// The score is 100 plus 100 for each whole second left. For example, 37.6 s left gives 100
		// + 3700 = 3800, because the cast drops the fraction.
		int bonus = 100 + (int)(Global.TimeGiven - Global.timeKeeper) * 100;
		Assert.Equal(bonus, Global.MaxNum);
		Assert.Equal((100 + 150).ToString(), Global.GetItems10(ItemsEnum.bsc));
		// A first clear of stage 2 moves both LevelNow and LevelUnlock to 3 and gives stage 2
		// three stars.
		Assert.Equal(3, ES2.Load<int>(Host.Save("LevelNow")));
		Assert.Equal(3, ES2.Load<int>(Host.Save("LevelUnlock")));
		Assert.Equal("3", Global.stars["star2"]);
		// The score is also written into a separate stars file under maxnum2.
		Assert.Equal(bonus.ToString(), ES2.LoadDictionary<string, string>("logo.gif?tag=stars" + IndexGreatUUID.jiamistr)["maxnum2"]);
		// After 12 s the taps are saved and stage 2's score is posted once, with no post for stage
		// 3. The teach40 tutorial is on screen.
		PlayerLoop.Run(12f);
		Assert.Equal(1, ES2.Load<int>("other.db?tag=tapps" + IndexGreatUUID.jiamistr));
		Assert.Equal(bonus, Steamworks.SteamUserStats.Leaderboards["Stage 2"]);
		Assert.False(Steamworks.SteamUserStats.Leaderboards.ContainsKey("Stage 3"));
		Assert.Equal(1, Steamworks.SteamUserStats.StoreCount);
		Assert.NotNull(Host.Find<teach40>());
		Assert.Equal("mapteach2txt", Host.Find<teach40>().txt.text);

		result.goUpgrade();
		Assert.Equal("upgrade", loadingCamera.nextSense);
		Host.NoErrors();
	}

	[Fact]
	public void ReplayingAnOlderStagePaysByTheStageAndReplays()
	{
		Fight(2, 4);
		WinWithAKill();
		// Replaying an older stage pays in proportion to the stage: 2 / 4 * 100 = 50 coins.
		Assert.Equal(((int)(2f / 4f * 100)).ToString(), Global.GetItems10(ItemsEnum.bsc));
		// A replay moves neither LevelNow nor LevelUnlock.
		Assert.Equal(2, Global.LevelNow);
		Assert.Equal(4, Global.LevelUnlock);
		Host.Find<waveDonetit>().replaydo();
		Assert.Equal("gameSenseTEST", loadingCamera.nextSense);
		Host.NoErrors();
	}

	[Fact]
	public void LosingCountsTheFallAndPaysTheScore()
	{
		Fight(3, 3);
		CharacterBase enemy = Battle.Enemy(Chacter.ENA, 10f, 1f);
		PlayerLoop.Run(0.1f);
		enemy.beAttack(1000f, 0, Chacter.Peasants);
		// The enemy hits the player's camp for 5000, which loses the battle. The loss is counted
		// in fallTimes, and LevelUnlock stays at 3.
		BattleManager.battleNow.Camp.GetComponent<CharacterBase>().beAttack(5000f, 0, Chacter.ENA);
		Assert.Equal(1, ES2.Load<int>(Host.Save("fallTimes")));
		Assert.Equal("100", Global.GetItems10(ItemsEnum.bsc));
		Assert.Equal(3, Global.LevelUnlock);
		PlayerLoop.Run(10f);
		// After 10 s, stage 3 holds "0" stars.
		Assert.Equal("0", Global.stars["star3"]);
		Host.Find<waveDonetit>().gomap();
		Assert.Equal("maps", loadingCamera.nextSense);
		Host.NoErrors();
	}
}
