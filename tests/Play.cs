using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the stand-ins before each test and loads the example's scenes; the engine's state is
/// static, so the tests run one at a time.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Scenes.Setup();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.held.Clear();
		Application.quitting = false;
		LevelScne.show = false;
		Console.SetOut(output);
		Load("empty");
	}

	public void Dispose() => Console.SetOut(console);

	/// <summary>What the stand-ins printed: ads, the store, sounds and links.</summary>
	protected string Output => output.ToString();
	protected int Count(string text) => Output.Split(text).Length - 1;

	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static GameObject Obj(string name) => Engine.objects.Find(o => o.name == name);
	protected static T Find<T>() where T : class => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

	// Loads a scene, then runs the frame in which its scripts wake and start.
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Run(2 / 64f);
	}

	// A button's press, and the frames in which what it loads wakes.
	protected static void Press(Action button)
	{
		button();
		Engine.Run(2 / 64f);
	}
}
