/*
 * Loads level1 at a chosen CurrentLevel and checks the game manager's setup and how it reacts as
 * frames run. That covers the flock settings, the HUD labels, the time-out and empty-clip freezes
 * with their reward and skip buttons, completion, and the buttons that leave the level. Flock
 * reads back the five values BirdFlock kept.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	static GameManager Level(int level)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		Load("level1");
		return Find<GameManager>();
	}

	static int[] Flock()
	{
		var flock = Find<BirdFlock>();
		return new[] { flock.MinSpeed, flock.MaxSpeed, flock.Birds, flock.RoamArea, flock.FlockWidth };
	}

	[Fact]
	public void LevelSetsUpTheFlockTimerTargetsAndLabels()
	{
		PlayerPrefs.SetInt("Envr", 1);
		// A score set before loading is expected to read 0 on the label, and a Sound pref that was
		// never saved is expected to mute the music.
		GameManager.score = 5;
		var game = Level(5);
		Assert.Equal(new[] { 3, 5, 12, 40, 40 }, Flock());
		Assert.Equal("9/9", game.birds_txt.text);
		Assert.Equal("00:44", game.countDownText.text);
		Assert.Same(game.bgs[1], game.sphere.material.mainTexture);
		Assert.Equal(0f, game.Bg.volume);
		Assert.Equal("5", game.LevelNumberText.text);
		Assert.Equal("0", game.Scoretext.text);
	}

	/// <summary>
	/// The rows straddle the bands: level 4 is the last with speeds 2 to 4, levels 5 to 8 give 3 to
	/// 5, and level 9 gives 4 to 6.
	/// </summary>
	[Theory]
	[InlineData(4, new[] { 2, 4, 10, 30, 30 }, "7/7", "00:29")]
	[InlineData(8, new[] { 3, 5, 20, 80, 80 }, "15/15", "01:29")]
	[InlineData(9, new[] { 4, 6, 20, 90, 90 }, "16/16", "01:44")]
	public void SpeedBandsChangeAfterLevelsFourAndEight(int level, int[] flock, string birds, string countDown)
	{
		PlayerPrefs.SetInt("Sound", 1);
		var game = Level(level);
		Assert.Equal(flock, Flock());
		Assert.Equal(birds, game.birds_txt.text);
		Assert.Equal(countDown, game.countDownText.text);
		Assert.Equal(1f, game.Bg.volume);
	}

	[Fact]
	public void HudShowsBulletsScoreBirdsAndCountdown()
	{
		PlayerPrefs.SetInt("CurrentGUN", 2);
		var game = Level(1);
		game.currentGun[2].Clip = 3;
		GameManager.score = 7;
		GameManager.birds = 1;
		// Five seconds are expected to come off the level-1 countdown. The bullet label follows
		// the clip of Gun3, the gun that CurrentGUN 2 picks.
		Engine.Run(5);
		Assert.Equal("3", game.buletCount.text);
		Assert.Equal("7", game.Scoretext.text);
		Assert.Equal("1/2", game.birds_txt.text);
		Assert.Equal("00:09", game.countDownText.text);
	}

	[Fact]
	public void DowningTheLastBirdCompletesTheLevelThreeSecondsLater()
	{
		var game = Level(1);
		GameManager.birds = 0;
		// One frame is enough to hide both gameplay layers. Runs of 2.9 and then 0.2 seconds
		// bracket the three-second delay before the panel shows.
		Engine.Frame();
		Assert.False(game.gamePlay1.activeSelf || game.gamePaly2.activeSelf);
		Engine.Run(2.9f);
		Assert.False(game.levelCompletePanel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(game.levelCompletePanel.activeSelf);
		Assert.Contains("Ads: interstitial 2", Output);
		Assert.Contains("Ads: banner 0", Output);
	}

	[Fact]
	public void TimeOutFreezesTheGameUntilMoreTimeOrASkip()
	{
		var game = Level(1);
		// The level-1 timer runs out between 13.9 and 14.1 seconds. Time scale then drops to 0,
		// which also stops the clock, and the video panel replaces the controls.
		Engine.Run(13.9f);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(game.WatchVideoPenal.activeSelf);
		Assert.False(game.gamePlay1.activeSelf || game.zoom.activeSelf || game.fire.activeSelf);
		Press(() => game.AddTime(30));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(game.WatchVideoPenal.activeSelf);
		Assert.True(game.gamePlay1.activeSelf && game.zoom.activeSelf && game.fire.activeSelf);
		Assert.Equal("00:30", game.countDownText.text);
		// Thirty-one seconds run out the thirty added seconds before the skip, which shows the
		// failed panel.
		Engine.Run(31);
		Press(game.SkipVideo);
		Assert.True(game.LvlFieldPanel.activeSelf);
		Assert.False(game.WatchVideoPenal.activeSelf);
	}

	[Fact]
	public void EmptyClipFreezesTheGameUntilMoreBulletsOrASkip()
	{
		var game = Level(1);
		game.guns.CurrentGun.Clip = 0;
		// The bullet panel shows between 0.2 and 0.3 seconds after the clip empties.
		Engine.Run(0.2f);
		Assert.False(game.vidoPenalForBulet.activeSelf);
		Engine.Run(0.1f);
		Assert.True(game.vidoPenalForBulet.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Press(() => game.addBullet(4));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(game.vidoPenalForBulet.activeSelf);
		Assert.Equal("4", game.buletCount.text);
		game.guns.CurrentGun.Clip = 0;
		Engine.Run(0.3f);
		Press(game.SkipVideo1);
		Assert.True(game.LvlFieldPanel.activeSelf);
		Assert.False(game.vidoPenalForBulet.activeSelf);
	}

	[Fact]
	public void EmptyClipAfterTheLastBirdDoesNotFail()
	{
		var game = Level(1);
		game.guns.CurrentGun.Clip = 0;
		GameManager.birds = 0;
		// 3.5 seconds pass the three-second completion delay while the clip is empty.
		Engine.Run(3.5f);
		Assert.False(game.vidoPenalForBulet.activeSelf);
		Assert.True(game.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void RewardsBringBackTheCrosshairOnlyIfItWasShowing()
	{
		var game = Level(1);
		game.crossHair.SetActive(true);
		game.slider.gameObject.SetActive(true);
		// Fifteen seconds pass the time-out, which hides the crosshair and slider. AddTime brings
		// both back because they were showing, but addBullet leaves the crosshair hidden because
		// it was already off.
		Engine.Run(15);
		Assert.False(game.crossHair.activeSelf || game.slider.gameObject.activeSelf);
		Press(() => game.AddTime(30));
		Assert.True(game.crossHair.activeSelf && game.slider.gameObject.activeSelf);
		game.crossHair.SetActive(false);
		game.guns.CurrentGun.Clip = 0;
		Engine.Run(0.5f);
		Press(() => game.addBullet(2));
		Assert.False(game.crossHair.activeSelf);
	}

	[Fact]
	public void WatchVideoKeepsTheRewardTypeAndPlaysARewardedVideo()
	{
		var game = Level(1);
		Press(() => game.watchVideo(2));
		Assert.Equal(2, GameManager.reward);
		Assert.Contains("Ads: rewarded video 0", Output);
	}

	[Fact]
	public void NextAndHomeCompleteUnlockTheFollowingLevel()
	{
		PlayerPrefs.SetInt("Level", 2);
		Press(Level(2).next);
		Assert.Equal(3, Pref("CurrentLevel"));
		Assert.Equal(3, Pref("Level"));
		Assert.Equal("level1", Scene);
		Assert.Equal("3", Find<GameManager>().LevelNumberText.text);
		Press(Find<GameManager>().homeComplete);
		Assert.Equal(4, Pref("CurrentLevel"));
		Assert.Equal(4, Pref("Level"));
		Assert.Equal("LevelSelection", Scene);
		// A saved Level above the finished one is kept, not lowered.
		PlayerPrefs.SetInt("Level", 9);
		Press(Level(4).next);
		Assert.Equal(5, Pref("CurrentLevel"));
		Assert.Equal(9, Pref("Level"));
	}

	[Fact]
	public void RestartHomeAndLevelSelectionLeaveForTheirScenes()
	{
		Press(Level(1).home);
		Assert.Equal("MenuAnimations", Scene);
		Press(Level(1).levelSelection);
		Assert.Equal("LevelSelection", Scene);
		var game = Level(1);
		// Restarting from the frozen time-out must reset time scale to 1 and rebuild the scene
		// with a new game manager.
		Engine.Run(15);
		Press(game.restart);
		Assert.Equal("level1", Scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotSame(game, Find<GameManager>());
	}

	[Fact]
	public void ZoomSliderSetsEveryGunsZoom()
	{
		var game = Level(1);
		game.slider.value = 0.37f;
		Press(game.onChangeValue);
		// Every gun in the array gets the zoom index, not only the current gun.
		Assert.All(game.currentGun, gun => Assert.Equal(3, gun.IndexZoom));
	}
}
