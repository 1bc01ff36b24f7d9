/*
 * Loads the menu under different saved prefs and presses its buttons. It checks first-launch
 * seeding, the restored sound and backdrop, the panels and store links, quitting and scene
 * changes, and that NoAdss keeps banners and interstitials out of every scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstLaunchSeedsProgressAndShowsTheInterstitialOnce()
	{
		// Time scale starts at 0 to show that loading the menu sets it back to 1.
		Time.timeScale = 0;
		Load("MenuAnimations");
		foreach (var key in new[] { "Once", "Level", "CurrentLevel", "Unlocked", "Sound" })
			Assert.Equal(1, Pref(key));
		Assert.True(PlayerPrefs.HasKey("CurrentGUN") && PlayerPrefs.HasKey("Score"));
		Assert.True(Obj("SoundOn").activeSelf);
		Assert.False(Obj("SoundOff").activeSelf);
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Equal(1f, Time.timeScale);
		var menu = Find<LevelScne>();
		Assert.Same(Obj("bgMusic").GetComponent<AudioSource>(), menu.Bg);
		Assert.Same(menu.txtures[0], menu.sphere.material.mainTexture);
		// A second menu load shows the banner again but not the interstitial, since Once is now
		// saved.
		Load("MenuAnimations");
		Assert.Equal(2, Count("Ads: banner 0"));
		Assert.Equal(1, Count("Ads: interstitial 0"));
	}

	[Fact]
	public void LaterLaunchAppliesTheSavedSoundAndBackdrop()
	{
		// With Once set this is not a first launch, so Level stays unseeded. Sound was never saved
		// and reads 0, and the test expects the music muted.
		PlayerPrefs.SetInt("Once", 1);
		PlayerPrefs.SetInt("Envr", 2);
		Load("MenuAnimations");
		var menu = Find<LevelScne>();
		Assert.True(Obj("SoundOff").activeSelf);
		Assert.Equal(0f, menu.Bg.volume);
		Assert.False(PlayerPrefs.HasKey("Level"));
		Assert.Same(menu.txtures[2], menu.sphere.material.mainTexture);
	}

	[Fact]
	public void SoundButtonsSwitchTheMusicAndSaveTheChoice()
	{
		Load("MenuAnimations");
		var menu = Find<LevelScne>();
		Press(() => menu.Sound(0));
		Assert.True(Obj("SoundOff").activeSelf);
		Assert.False(Obj("SoundOn").activeSelf);
		Assert.Equal(0, Pref("Sound"));
		Assert.Equal(0f, menu.Bg.volume);
		Press(() => menu.Sound(1));
		Assert.True(Obj("SoundOn").activeSelf);
		Assert.False(Obj("SoundOff").activeSelf);
		Assert.Equal(1, Pref("Sound"));
		Assert.Equal(1f, menu.Bg.volume);
	}

	[Fact]
	public void MenuButtonsOpenTheirScreens()
	{
		Load("MenuAnimations");
		var menu = Find<LevelScne>();
		Press(menu.Quit);
		Assert.True(menu.QuitePenal.activeSelf);
		Assert.False(menu.penal.activeSelf);
		Press(menu.No);
		Assert.False(menu.QuitePenal.activeSelf);
		Assert.True(menu.penal.activeSelf);
		Press(menu.more);
		Press(menu.rateUs);
		// More games and rate us each open a store link, hence the count of two.
		Assert.Equal(2, Count("Application: open https://play.google.com/store/apps/"));
		// Quit only sets Application.quitting here, so the play button still loads a scene
		// afterwards.
		Press(menu.Yes);
		Assert.True(Application.quitting);
		Press(menu.play);
		Assert.Equal("LevelSelection", Scene);
		Load("MenuAnimations");
		Press(Find<LevelScne>().weponSelection);
		Assert.Contains("Ads: hide banner", Output);
		Assert.Equal("gunSelection1", Scene);
	}

	[Fact]
	public void RemoveAdsStaysUnpaidAndIsNotAskedOnceAdsAreOff()
	{
		Load("MenuAnimations");
		Press(Find<LevelScne>().removeAds);
		Assert.Contains("IAP: remove ads not paid", Output);
		Assert.False(PlayerPrefs.HasKey("NoAdss"));
		// With NoAdss saved the button does not reach the store again, so the IAP line count stays
		// at 1.
		PlayerPrefs.SetInt("NoAdss", 1);
		Press(Find<LevelScne>().removeAds);
		Assert.Equal(1, Count("IAP:"));
	}

	[Fact]
	public void NoAdssSkipsEveryBannerAndInterstitial()
	{
		// Walks each scene and ad point with NoAdss saved: the menu, level selection, pause and
		// resume, both skips, completion, then the gun shop's play button. No banner or
		// interstitial line is expected anywhere.
		PlayerPrefs.SetInt("NoAdss", 1);
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Load("MenuAnimations");
		Load("LevelSelection");
		Press(() => Find<LevelSelection>().selectEnvr(0));
		Engine.Run(0.2f);
		Assert.Equal("level1", Scene);
		var pause = Find<PauseScript>();
		Press(pause.pause);
		Press(pause.resume);
		Press(Find<GameManager>().SkipVideo);
		Press(Find<GameManager>().SkipVideo1);
		GameManager.birds = 0;
		Engine.Run(3.1f);
		Assert.True(Find<GameManager>().levelCompletePanel.activeSelf);
		Load("gunSelection1");
		Press(() => Find<PlayBackScript>().playLevel(1));
		Assert.Equal(0, Count("Ads: banner") + Count("Ads: interstitial"));
	}
}
