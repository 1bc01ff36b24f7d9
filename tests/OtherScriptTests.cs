/*
 * Drives single gameplay and UI components one at a time on bare game objects. Each test advances
 * the engine by frames or seconds, then checks positions, text, counts of copies, the active scene
 * and the logged output. Put builds each host object, and Clones counts the copies that the
 * spawners make.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class OtherScriptTests : Play
{
	/// <summary>
	/// Each call makes a fresh game object under the given name, so components of different calls
	/// never share a host unless they are added to the same object.
	/// </summary>
	static T Put<T>(string name = "object") where T : Component, new() => new GameObject(name).AddComponent<T>();
	/// <summary>
	/// Instantiated copies carry the "(Clone)" suffix, so this counts only what spawners produced
	/// and leaves the originals out.
	/// </summary>
	static List<GameObject> Clones() => Engine.objects.Where(o => o.name.EndsWith("(Clone)")).ToList();

	[Fact]
	public void LoadingScreenFillsTheSliderAndLoadsTheScene()
	{
		var loading = Put<LoadingScreenScript>();
		loading.loadingScreenObj = new GameObject("LoadingScreen");
		// Starts hidden so the next assertion proves that LoadScreenSlider is what shows the
		// screen.
		loading.loadingScreenObj.SetActive(false);
		loading.slider = Put<Slider>("slider");
		// One frame lets the component wake and start before it is called.
		Engine.Frame();
		loading.LoadScreenSlider(2);
		Assert.True(loading.loadingScreenObj.activeSelf);
		// Within 0.2 seconds the slider must be full and gunSelection1 must be the active scene.
		Engine.Run(0.2f);
		Assert.Equal(1f, loading.slider.value);
		Assert.Equal("gunSelection1", Scene);
	}

	[Fact]
	public void LevelNumberShowsTheScenesBuildIndex()
	{
		Load("gunSelection1");
		var text = Put<Text>();
		text.gameObject.AddComponent<LevelNumberScript>();
		Engine.Frame();
		// gunSelection1 reports build index 2 here, so the text reads Level2.
		Assert.Equal("Level2", text.text);
	}

	[Fact]
	public void SpawnerPlacesEnemiesAroundItUntilStopped()
	{
		var spawner = Put<IntenTiatingScript>();
		spawner.transform.position = new Vector3(10, 0, 10);
		spawner.enemies = new[] { new GameObject("crow"), new GameObject("duck") };
		// Copies land within spwanValues of the spawner on x and z, with y fixed at 1: x is 10±3,
		// giving 7 to 13, and z is 10±4, giving 6 to 14.
		spawner.spwanValues = new Vector3(3, 0, 4);
		spawner.startWait = 1;
		spawner.spwanLeastWait = spawner.spwanMostWait = 0.1f;
		// With a startWait of 1, nothing appears in the first 0.9 seconds.
		Engine.Run(0.9f);
		Assert.Empty(Clones());
		Engine.Run(2.1f);
		var clones = Clones();
		// About two more seconds at one copy per 0.1 seconds gives roughly 20, and the range
		// leaves room for frame timing.
		Assert.InRange(clones.Count, 10, 22);
		// Both prefabs must come up at least once, so the pick among enemies varies.
		Assert.Equal(new[] { "crow(Clone)", "duck(Clone)" }, clones.Select(c => c.name).Distinct().OrderBy(n => n));
		Assert.All(clones, c =>
		{
			Assert.InRange(c.transform.position.x, 7, 13);
			Assert.Equal(1f, c.transform.position.y);
			Assert.InRange(c.transform.position.z, 6, 14);
		});
		// Once stop is set, no further copies appear, so the count holds for a whole second.
		spawner.stop = true;
		Engine.Run(1);
		Assert.Equal(clones.Count, Clones().Count);
	}

	[Fact]
	public void PreFebCloneSpawnsFourDucksThenAgainEveryThreeSeconds()
	{
		var spawner = Put<PreFebClone>();
		spawner.transform.position = new Vector3(1, 2, 3);
		spawner.ducks = Enumerable.Range(0, 4).Select(i => new GameObject("duck" + i)).ToArray();
		Engine.Frame();
		// The first frame instantiates each duck once, in array order, at the spawner's position.
		Assert.Equal(new[] { "duck0(Clone)", "duck1(Clone)", "duck2(Clone)", "duck3(Clone)" }, Clones().Select(c => c.name));
		Assert.All(Clones(), c => Assert.Equal(spawner.transform.position, c.transform.position));
		// At 2.9 seconds the second wave is not yet due; by 3.1 it has come, and 6.1 seconds
		// brings the third, four copies each time.
		Engine.Run(2.9f);
		Assert.Equal(4, Clones().Count);
		Engine.Run(0.2f);
		Assert.Equal(8, Clones().Count);
		Engine.Run(3);
		Assert.Equal(12, Clones().Count);
	}

	[Fact]
	public void ArrowKeysMoveThePlayerAndLeftWins()
	{
		var player = Put<PlayerMove>();
		Input.held.Add(KeyCode.RightArrow);
		Engine.Frame();
		// One frame with the right arrow held moves x by 5.
		Assert.Equal(5f, player.transform.position.x);
		Input.held.Add(KeyCode.LeftArrow);
		// With both arrows held the left one decides, so x goes from 5 to 0 instead of staying
		// put.
		Engine.Frame();
		Assert.Equal(0f, player.transform.position.x);
		Input.held.Remove(KeyCode.RightArrow);
		Engine.Frame();
		Assert.Equal(-5f, player.transform.position.x);
	}

	[Fact]
	public void ScoreTextShowsTheScoreResetOnAwake()
	{
		ScoreScript.score = 9;
		var text = Put<Text>();
		text.gameObject.AddComponent<ScoreScript>();
		Engine.Frame();
		// Awake clears the static score, so the 9 set before never shows.
		Assert.Equal("Score :0", text.text);
		ScoreScript.score = 3;
		Engine.Frame();
		// The text follows the static score on each frame.
		Assert.Equal("Score :3", text.text);
	}

	[Fact]
	public void SoundTriggerPlaysItsClip()
	{
		var trigger = Put<SoundTrigger>();
		trigger.SoundSource = trigger.gameObject.AddComponent<AudioSource>();
		trigger.sound = new AudioClip { name = "shot" };
		trigger.sound1();
		// The clip is played through SoundSource and is recognised in the output by its name.
		Assert.Contains("Audio: plays shot", Output);
	}

	[Fact]
	public void AgentHeadsForItsDestination()
	{
		var agent = Put<NavMeshAgent>("agent");
		var control = agent.gameObject.AddComponent<AgentControl>();
		control.desti = new GameObject("target").transform;
		control.desti.position = new Vector3(4, 0, 2);
		// A single frame copies the target's position into the agent's destination.
		Engine.Frame();
		Assert.Equal(new Vector3(4, 0, 2), agent.destination);
	}
}
