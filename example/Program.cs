// The start: plays the Unity engine's part on the stand-in. It gives the engine the scenes in build
// order, builds each scene's objects in code when it loads, as the scene file would, and presses
// the buttons typed on standard input (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and wires every scene script's fields to named objects. An
/// object created inactive here keeps its scripts out of the frame loop until something shows it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Number of backdrop textures per scene. The tests index them up to 2.
	/// </summary>
	const int Backdrops = 3;

	public static void Setup()
	{
		// The array order is the build order. A scene's buildIndex is its position here
		// (MenuAnimations 0, level1 3), and LoadSceneAsync(int) looks names up by it. Engine.Load
		// calls build after it clears the previous scene's objects.
		SceneManager.scenesInBuild = new[] { "MenuAnimations", "LevelSelection", "gunSelection1", "level1" };
		SceneManager.build = Build;
	}

	static void Build(string scene)
	{
		// A name that is not listed builds nothing, so that scene loads empty.
		switch (scene)
		{
			case "MenuAnimations": MenuScene(); break;
			case "LevelSelection": LevelSelectionScene(); break;
			case "gunSelection1": GunSelectionScene(); break;
			case "level1": LevelScene(); break;
		}
	}

	static GameObject Obj(string name, bool active = true)
	{
		// The GameObject constructor adds the object to Engine.objects, which is how the frame
		// loop, Find and Show see it.
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, bool active = true) where T : Component, new() => Obj(name, active).AddComponent<T>();
	/// <summary>
	/// Names are numbered from 1, so Objs("lock", 12) makes lock1 to lock12 in array slots 0 to 11.
	/// </summary>
	static GameObject[] Objs(string name, int count, bool active = true) => Enumerable.Range(1, count).Select(i => Obj(name + i, active)).ToArray();
	/// <summary>
	/// Each call makes a fresh array, so each scene's script holds its own textures, named
	/// backdrop0 to backdrop2.
	/// </summary>
	static Texture[] Textures() => Enumerable.Range(0, Backdrops).Select(i => new Texture { name = "backdrop" + i }).ToArray();

	public static void MenuScene()
	{
		Add<AudioSource>("bgMusic");
		var menu = Add<LevelScne>("LevelScne");
		menu.SoundOn = Obj("SoundOn");
		menu.SoundOff = Obj("SoundOff", false);
		menu.penal = Obj("MenuPanel");
		menu.QuitePenal = Obj("QuitPanel", false);
		menu.sphere = Add<MeshRenderer>("sphere");
		menu.txtures = Textures();
	}

	public static void LevelSelectionScene()
	{
		var selection = Add<LevelSelection>("LevelSelection");
		selection.locks = Objs("lock", 12);
		selection.penal = Obj("LevelPanel");
		selection.selectEn = Obj("BackdropPanel", false);
		selection.loadingScreenObj = Obj("LoadingScreen", false);
		selection.slider = Add<Slider>("LoadingSlider");
		selection.levelText = Add<Text>("LoadingLevel");
		selection.sphere = Add<MeshRenderer>("sphere");
		selection.txtures = Textures();
	}

	public static void GunSelectionScene()
	{
		var shop = Add<GunsSelect>("scroller");
		// The scroller field points at the script's own object.
		shop.scroller = shop.gameObject;
		shop.prices = new[] { 100, 200, 300, 400 };
		shop.locks = Objs("lock", 5);
		shop.buyBtn = Objs("buy", 5);
		shop.tick = Objs("tick", 5, false);
		shop.lessCashPopUp = Obj("LessCashPopUp", false);
		shop.moreCashPopUp = Obj("MoreCashPopUp", false);
		shop.cashText = Add<Text>("Coins");
		shop.maxCash = Add<Text>("LessCashAmount");
		shop.levelNumberText = Add<Text>("LevelNumber");
		shop.sphere = Add<MeshRenderer>("sphere");
		shop.txtures = Textures();
		// Five targets ten units apart, going left along x: 0, -10, -20, -30, -40.
		shop.TargetPositions = Enumerable.Range(0, 5).Select(i => new Vector3(-10 * i, 0, 0)).ToArray();
		Add<PlayBackScript>("PlayBackScript");
	}

	public static void LevelScene()
	{
		// Gun1 to Gun5 sit in array slots 0 to 4, each with five rounds.
		var guns = Enumerable.Range(1, 5).Select(i => Add<Gun>("Gun" + i)).ToArray();
		foreach (var gun in guns) gun.Clip = 5;
		var hand = Add<GunHanddle>("GunHanddle");
		// The saved CurrentGUN is used as an array index and reads 0 when it was never saved. A
		// value above 4 throws while the scene builds.
		hand.CurrentGun = guns[PlayerPrefs.GetInt("CurrentGUN")];
		var game = Add<GameManager>("GameManager");
		game.guns = hand;
		game.currentGun = guns;
		game._instance = Add<AS_ActionCamera>("ActionCamera");
		game.slider = Add<Slider>("ZoomSlider", false);
		game.gamePlay1 = Obj("GamePlay");
		game.gamePaly2 = Obj("GamePlay2", false);
		game.crossHair = Obj("CrossHair", false);
		game.zoom = Obj("Zoom");
		game.fire = Obj("Fire");
		game.WatchVideoPenal = Obj("WatchVideoPanel", false);
		game.vidoPenalForBulet = Obj("BulletVideoPanel", false);
		game.levelCompletePanel = Obj("LevelCompletePanel", false);
		game.LvlFieldPanel = Obj("LevelFailedPanel", false);
		game.buletCount = Add<Text>("Bullets");
		game.countDownText = Add<Text>("CountDown");
		game.birds_txt = Add<Text>("Birds");
		game.Scoretext = Add<Text>("Score");
		game.LevelNumberText = Add<Text>("LevelNumber");
		game.levelText = Add<Text>("CompleteLevel");
		game.Bg = Add<AudioSource>("bgMusic");
		game.sphere = Add<MeshRenderer>("sphere");
		game.bgs = Textures();
		game.birdsController = Add<BirdFlock>("birdsController").gameObject;
		// The pause script gets the same objects and camera as the game manager, so showing or
		// hiding them from either script changes what the other sees.
		var pause = Add<PauseScript>("PauseScript");
		pause.Pause = Obj("PausePanel", false);
		pause.GamePlay = game.gamePlay1;
		pause.crossHiar = game.crossHair;
		pause.slider = game.slider.gameObject;
		pause.zoom = game.zoom;
		pause.fire = game.fire;
		pause._instance = game._instance;
		pause.currentGun = guns;
		game.HideGamePaly = pause;
	}
}

public static class Program
{
	public static void Main()
	{
		// Setup must run before the first load, because loading reads build and scenesInBuild.
		Scenes.Setup();
		// LoadScene only marks the scene as pending; it loads at the end of the next frame.
		SceneManager.LoadScene("MenuAnimations");
		// Run loops while t < seconds - frameTime/2, so 2/64 at 1/64 per frame gives exactly two
		// frames. The first ends by building the menu, and the second gives its scripts Awake,
		// Start and Update.
		Engine.Run(2 / 64f);
		// With an empty snapshot, the first report lists only the scene name and the texts on
		// shown objects.
		Show(new Dictionary<GameObject, bool>());
		string line;
		// The loop ends when a pressed button calls Application.Quit or when standard input
		// closes.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// Each object's active state before the command, which Show compares against to print
			// what showed or hid.
			var before = Engine.objects.ToDictionary(o => o, o => o.activeSelf);
			// A failing command is printed and the loop goes on. A reflection call wraps the
			// script's exception, so the inner one is printed when there is one.
			try
			{
				// The seconds are parsed culture-free with a dot decimal; wait 1.5 runs 96 frames.
				if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				else if (words[0] == "set") Set(words[1], words[2]);
				else Press(words[0], words.Length > 1 ? words[1] : null);
			}
			catch (Exception e) { Console.WriteLine(e.InnerException ?? e); }
			// Objects of a newly loaded scene are missing from the snapshot, so they print no
			// shows or hides, only their texts.
			Show(before);
		}
	}

	// "Type.method [arg]": the button that calls that public method of the scene's component.
	static void Press(string command, string arg)
	{
		var (type, name) = Split(command);
		var method = type.GetMethod(name);
		// Every parameter is parsed from the same single argument. The method then runs on each
		// component of the type, and two frames let its effects land, including a scene load it
		// asked for.
		var args = method.GetParameters().Select(p => Parse(p.ParameterType, arg)).ToArray();
		foreach (var component in Components(type)) method.Invoke(component, args);
		Engine.Run(2 / 64f);
	}

	// "set Type.field value": a static field, or that field on the scene's components of that type.
	static void Set(string target, string value)
	{
		var (type, name) = Split(target);
		var field = type.GetField(name);
		var parsed = Parse(field.FieldType, value);
		// For example, set GameManager.birds 0 sets the static field once, while an instance field
		// is set on every component of the type.
		if (field.IsStatic) field.SetValue(null, parsed);
		else foreach (var component in Components(type)) field.SetValue(component, parsed);
		Engine.Run(2 / 64f);
	}

	static (Type, string) Split(string text)
	{
		var parts = text.Split('.');
		// The type is matched by simple name in the assembly that holds GameManager, and the first
		// match wins. An unknown name or text without a dot throws, and the main loop prints it.
		return (typeof(GameManager).Assembly.GetTypes().First(t => t.Name == parts[0]), parts[1]);
	}

	/// <summary>
	/// A GameObject argument is found by name among all objects, hidden ones too, and is null when
	/// none matches. Other types go through Convert with the invariant culture.
	/// </summary>
	static object Parse(Type type, string text) => type == typeof(GameObject)
		? Engine.objects.Find(o => o.name == text)
		: Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

	/// <summary>
	/// GetComponent gives the first matching component of each object, so this holds at most one
	/// per object.
	/// </summary>
	static List<Component> Components(Type type) =>
		Engine.objects.Select(o => o.GetComponent(type)).Where(c => c != null).ToList();

	static void Show(Dictionary<GameObject, bool> before)
	{
		Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
		foreach (var o in Engine.objects)
		{
			if (before.TryGetValue(o, out var was) && was != o.activeSelf)
				Console.WriteLine((o.activeSelf ? "  shows " : "  hides ") + o.name);
			// A text prints on every Show while its object is shown, not only when it changes.
			var text = o.GetComponent<Text>();
			if (o.activeSelf && text) Console.WriteLine("  " + o.name + ": " + text.text);
		}
	}
}
