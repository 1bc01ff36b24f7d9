/*
 * Drives the level selection screen through its buttons. The saved Level decides which locks show,
 * a level button swaps to the backdrop panel, and a backdrop choice saves Envr, shows the loading
 * screen and ends in level1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSelectionTests : Play
{
	[Fact]
	public void OpensTheUnlockedLevelsThenPicksALevelAndGoesBack()
	{
		PlayerPrefs.SetInt("Level", 3);
		Load("LevelSelection");
		var selection = Find<LevelSelection>();
		// Level 3 leaves lock1 to lock3 hidden and the other nine locks shown.
		Assert.Equal(new[] { false, false, false }, selection.locks.Take(3).Select(l => l.activeSelf));
		Assert.All(selection.locks.Skip(3), l => Assert.True(l.activeSelf));
		Press(() => selection.Paly(2));
		Assert.Equal(2, Pref("CurrentLevel"));
		Assert.False(selection.penal.activeSelf);
		Assert.True(selection.selectEn.activeSelf);
		Press(selection.back);
		Assert.True(selection.penal.activeSelf);
		Assert.False(selection.selectEn.activeSelf);
	}

	[Fact]
	public void ABackdropShowsTheLoadingScreenAndLoadsTheLevel()
	{
		PlayerPrefs.SetInt("CurrentLevel", 4);
		Load("LevelSelection");
		int loads = 0;
		var build = SceneManager.build;
		// Counts scene builds while keeping the real builder, so the test sees level1 built
		// exactly once.
		SceneManager.build = scene => { loads++; build(scene); };
		var selection = Find<LevelSelection>();
		Press(() => selection.selectEnvr(2));
		Assert.Equal(2, Pref("Envr"));
		Assert.Same(selection.txtures[2], selection.sphere.material.mainTexture);
		Assert.True(selection.loadingScreenObj.activeSelf);
		Assert.Equal("Levels 4", selection.levelText.text);
		Assert.Contains("Ads: interstitial 1", Output);
		Engine.Run(0.2f);
		Assert.Equal(1f, selection.slider.value);
		Assert.Equal("level1", Scene);
		Assert.Equal(1, loads);
	}
}
