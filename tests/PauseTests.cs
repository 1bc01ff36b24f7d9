/*
 * Walks the level1 pause menu through pause, resume, play again and home. At each step it checks
 * the time scale, which HUD parts are shown and which ads were logged.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
	[Fact]
	public void PauseFreezesAndResumeBringsBackTheAimOnlyWhenZooming()
	{
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Load("level1");
		var pause = Find<PauseScript>();
		// These are turned on first so that pausing is seen to hide them.
		pause.crossHiar.SetActive(true);
		pause.slider.SetActive(true);
		Press(pause.pause);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pause.Pause.activeSelf);
		Assert.False(pause.crossHiar.activeSelf || pause.zoom.activeSelf || pause.fire.activeSelf || pause.slider.activeSelf);
		Assert.Contains("Ads: interstitial 1", Output);
		Assert.Contains("Ads: banner 0", Output);
		Press(pause.resume);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.Pause.activeSelf);
		Assert.True(pause.zoom.activeSelf && pause.fire.activeSelf);
		// Without zooming, resume brings back zoom and fire but leaves the crosshair and slider
		// hidden.
		Assert.False(pause.crossHiar.activeSelf || pause.slider.activeSelf);
		// Once the gun at index 4 reports Zooming, resume restores the crosshair and slider as
		// well.
		pause.currentGun[4].Zooming = true;
		Press(pause.pause);
		Press(pause.resume);
		Assert.True(pause.crossHiar.activeSelf && pause.slider.activeSelf);
		Press(pause.pause);
		Press(pause.PlayAgain);
		Assert.Equal("level1", Scene);
		// Play again also puts time back to normal speed after the pause.
		Assert.Equal(1f, Time.timeScale);
		// PlayAgain loaded the scene anew, so the pause script is looked up again.
		Press(Find<PauseScript>().home);
		Assert.Equal("MenuAnimations", Scene);
	}
}
