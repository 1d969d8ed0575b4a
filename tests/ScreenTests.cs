/*
 * xUnit checks of the result and pause panels, driven through the host's BuildScene and Command or
 * by calling the panels directly. The constructor wipes the saves and resets the statics that
 * outlive a test, then builds a new scene, so each test starts as a new game. The assertions read
 * labels, active flags, saved PlayerPrefs and game time as Engine.Run advances it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share Unity's statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
	OverUI over;
	PauseUI pause;

	// A new game: nothing saved, the round counters at their start, and the scene the start builds.
	public ScreenTests()
	{
		// PlayerPrefs live in memory for the whole run, so the last test's saves would otherwise
		// remain.
		PlayerPrefs.DeleteAll();
		// A pause test leaves timeScale at 0, under which Run moves no game time and no Invoke
		// comes due.
		Time.timeScale = 1;
		// A new manager reloads armour and gloves from the emptied saves, so each starts at count
		// 0 and damage 0.
		GameR.propManager = new PropManagerR();
		// These are read from the saves only when GameR is first used, so DeleteAll does not reset
		// them.
		GameR.sensitivityValue = GameR.smoothSpeed = 1;
		GangsterManagerS.curSelectLevel = ZombieQModeManager.curSelectLevel = 1;
		BreakBombModeManager.curSelectLevel = HostageRescueModeManager.curSelectLevel = 1;
		// Drops the last test's behaviours and pending Invokes; Time.time is not reset, so the
		// timings below are relative.
		Program.BuildScene();
		over = OverUI.overUIScript;
		pause = PauseUI.pauseUIScript;
	}

	static int ActiveStars()
	{
		return System.Array.FindAll(OverUI.overUIScript.stars, s => s.activeSelf).Length;
	}

	[Fact]
	public void WinShowsResultUnlocksNextLevelAndOpensPanelASecondLater()
	{
		over.nextLevelBtn.SetActive(false);
		GameR.modeManager.curMode = GameMode.SniperMode;
		GameR.gameManager.bWin = true;
		// Called directly, without Run. 29 frames reach 29/32 s, short of a second, and 4 more
		// reach 33/32 s, by which point the panel is expected open.
		over.ShowGameOver(0);
		Assert.Equal("YOU WIN!", over.result.text);
		Assert.Equal(Color.green, over.result.color);
		Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
		// Map index 0 is map 1; the unlocked level rises from the default 1.
		Assert.Equal(2, GameR.modeManager.getSniperModeLevel(0));
		Assert.True(over.nextLevelBtn.activeSelf);
		Engine.Run(0.9f);
		Assert.False(over.qOver.activeSelf);
		Engine.Run(0.1f);
		Assert.True(over.qOver.activeSelf);
	}

	[Fact]
	public void ResultPanelFillsLabelsPaysCoinsMovesLevelOnAndPromptsRateThreeTimes()
	{
		// Kills 7, headshots 3, 8 hits of 10 shots, 42 s and 30 coins. The level label still reads
		// L1, the level just played, while the level itself moves to 2.
		Program.Command("round SniperMode win 7 3 8 10 42 30");
		Assert.Equal(new[] { "7", "3", "42", "30", "L1" }, new[] { over.kills.text, over.headShots.text, over.time.text, over.reward.text, over.level.text });
		Assert.Equal(30, PlayerRManager.player.coins);
		Assert.Equal(2, GangsterManagerS.curSelectLevel);
		Assert.False(PlayUI.playUIScript.qPlay.activeSelf);
		GameObject rate = PlayRateFps1.playRateScript.qRate;
		Assert.True(rate.activeSelf);
		for (int round = 2; round <= 4; round++)
		{
			// Hidden before each round, so its state shows only that round's effect.
			rate.SetActive(false);
			Program.Command("round SniperMode lose 1 0 1 10 30 0");
			Assert.Equal(round <= 3, rate.activeSelf);
		}
	}

	[Fact]
	public void StarsShowOneASecondThenTheButtons()
	{
		GameR.modeManager.curMode = GameMode.ZombieMode;
		GameR.gameManager.bWin = true;
		PlayerRManager.player.shoothited = 8;
		PlayerRManager.player.shootCount = 10;
		over.ShowGameOver(0);
		// The first second passes with no stars; then one star appears each second, and cBtn
		// appears after the third.
		Engine.Run(1);
		Assert.Equal(0, ActiveStars());
		for (int star = 1; star <= 3; star++)
		{
			Engine.Run(1);
			Assert.Equal(star, ActiveStars());
		}
		Assert.False(over.cBtn.activeSelf);
		Engine.Run(1);
		Assert.True(over.cBtn.activeSelf);
	}

	[Theory]
	[InlineData(8, 3)]
	[InlineData(6, 2)]
	[InlineData(5, 1)]
	public void StarsFollowHitsOfShots(int hits, int stars)
	{
		Program.Command("round ZombieMode win 5 1 " + hits + " 10 60 10");
		Assert.Equal(stars, ActiveStars());
		Assert.Equal(stars, GameR.modeManager.getStars(GameMode.ZombieMode, 0, 1));
	}

	[Fact]
	public void SavedStarsAreNeverLoweredAndModeTotalsAdd()
	{
		Program.Command("round HostageRescue win 5 1 8 10 60 10");
		// Set back to 1 because the first win moved it on; the replay, which earns 1 star, leaves
		// the saved 3.
		HostageRescueModeManager.curSelectLevel = 1;
		Program.Command("round HostageRescue win 5 1 5 10 60 10");
		Assert.Equal(3, GameR.modeManager.getStars(GameMode.HostageRescue, 0, 1));
		// BreakBomb is expected to save 3 stars even with 0 hits.
		Program.Command("round BreakBomb win 5 1 0 10 60 10");
		Assert.Equal(3, GameR.modeManager.getStars(GameMode.BreakBomb, 0, 1));
		Program.Command("round CompetitiveMode win 5 2 3 10 60 10");
		Assert.Equal(new[] { 1, 1, 5, 2 }, new[] { "Rounds", "Wins", "Kills", "Headshots" }.Select(total => PlayerPrefs.GetInt("Competitive" + total)));
	}

	[Fact]
	public void RestartReplaysTheLevelAndNextLevelPlaysTheNext()
	{
		Program.Command("round SniperMode win 5 1 8 10 60 10");
		Program.Command("click RestartBtn");
		// The win had moved the level to 2; Restart takes it back to the level just played.
		Assert.Equal(1, GangsterManagerS.curSelectLevel);
		Assert.False(over.qOver.activeSelf);
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Program.Command("round ZombieMode win 5 1 8 10 60 10");
		Program.Command("click RestartBtn");
		Assert.Equal(1, ZombieQModeManager.curSelectLevel);
		Program.Command("round SniperMode win 5 1 8 10 60 10");
		Program.Command("click NextLevelBtn");
		Assert.Equal(2, GangsterManagerS.curSelectLevel);
		Assert.False(over.qOver.activeSelf);
	}

	[Fact]
	public void MenuLoadsTheMenuBehindTheLoadingBarAndIgnoresTapsMeanwhile()
	{
		Program.Command("round ZombieMode win 5 1 8 10 60 10");
		Program.Command("click MenuBtn");
		Assert.Equal(0, ActiveStars());
		Assert.True(over.slider.gameObject.activeSelf);
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Assert.Equal("UI2", Application.loadedLevelName);
		// A tap while loading is expected to do nothing, so the level stays 2 and the panel stays
		// open.
		Program.Command("click RestartBtn");
		Assert.Equal(2, ZombieQModeManager.curSelectLevel);
		Assert.True(over.qOver.activeSelf);
	}

	[Fact]
	public void PauseFreezesTheGameAndShowsTheSettings()
	{
		GameR.SetSensitivityValue(1.2f);
		Program.Command("pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameState.PAUSE, GameR.gameState);
		Assert.True(pause.qPause.activeSelf);
		// A saved sensitivity of 1.2 puts the slider at 0.5, and the default smooth speed of 1
		// puts it at 0.4.
		Assert.Equal(0.5f, pause.sensitivity.value, 4);
		Assert.Equal("1.2", pause.sensitivityValue.text);
		Assert.Equal(0.4f, pause.smoothSpeedSlider.value, 4);
		Assert.Equal("1", pause.smoothSpeedLabel.text);
	}

	[Fact]
	public void SlidersSetTheValues()
	{
		Program.Command("pause");
		Program.Command("slide sensitivity 0.9");
		Program.Command("slide smooth 0.4");
		// After a slide, the labels show two decimals, unlike the pause panel's first display.
		Assert.Equal("2.00", pause.sensitivityValue.text);
		Assert.Equal("1.00", pause.smoothSpeedLabel.text);
		Assert.Equal(2f, GameR.sensitivityValue, 4);
	}

	[Fact]
	public void ResumeRestoresPlayAndSavesTheSettingsWhileExitLoadsTheMenu()
	{
		PlayUI.playUIScript.qPlay.SetActive(false);
		Program.Command("pause");
		Program.Command("slide sensitivity 0.9");
		Program.Command("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Assert.False(pause.qPause.activeSelf);
		Assert.Equal(2f, PlayerPrefs.GetFloat("sensitivityValue"), 4);
		Assert.True(PlayUI.playUIScript.qPlay.activeSelf);
		Program.Command("pause");
		Program.Command("click Exit");
		Assert.True(pause.slider.gameObject.activeSelf);
		Assert.Equal("UI2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LossShowsTimeUpOrFailAndChangesNoLevel()
	{
		Program.Command("round SniperMode timeup 5 1 8 10 60 10");
		Assert.Equal("TIME UP", over.result.text);
		Assert.Equal(Color.red, over.result.color);
		Assert.False(over.nextLevelBtn.activeSelf);
		Program.Command("round SniperMode lose 5 1 8 10 60 10");
		Assert.Equal("YOU FAIL", over.result.text);
		Assert.Equal(Color.gray, over.result.color);
		Assert.Equal(1, GangsterManagerS.curSelectLevel);
		Assert.Equal(1, GameR.modeManager.getSniperModeLevel(0));
	}

	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothing()
	{
		// Level 3 is already unlocked on map 0, so a win on level 1 keeps 3 while the level being
		// played moves to 2.
		GameR.modeManager.setBombBreakModeLevel(0, 3);
		Program.Command("round BreakBomb win 5 1 8 10 60 10");
		Assert.Equal(3, GameR.modeManager.getBombBreakModeLevel(0));
		Assert.Equal(2, BreakBombModeManager.curSelectLevel);
	}

	[Fact]
	public void ArmourAndGlovesWearAndAnEmptyStackIsLeftAlone()
	{
		PropR armor = GameR.propManager.getCurSelectedArmor();
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		// After a round each count drops by one and the damage goes to 0, while a count of 0 keeps
		// its damage of 5.
		Program.Command("equip 2 1");
		Program.Command("round SniperMode lose 5 1 8 10 60 10");
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { armor.getCount(), armor.getDamage(), gloves.getCount(), gloves.getDamage() });
		Program.Command("equip 0 5");
		Program.Command("round SniperMode lose 5 1 8 10 60 10");
		Assert.Equal(new[] { 0, 5, 0, 5 }, new[] { armor.getCount(), armor.getDamage(), gloves.getCount(), gloves.getDamage() });
	}
}
