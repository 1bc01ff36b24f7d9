// Stand-in for the Unity engine's values, services and components (UnityEngine, UnityEngine.UI,
// UnityEngine.AI): only the members that the game's scripts, the example and the tests call.
// Nothing is drawn or heard; a sound or a link prints what it would do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>
        /// Translate and TransformPoint here only add the offset to position. In Unity both also
        /// apply the object's rotation, and TransformPoint its scale too.
        /// </summary>
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
        public Vector3 TransformPoint(float x, float y, float z) => position + new Vector3(x, y, z);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        /// <summary>Set by Quit, so that the host ends.</summary>
        public static bool quitting;

        /// <summary>
        /// Quit here only sets quitting and prints; in a Unity player it ends the application.
        /// </summary>
        public static void Quit() { quitting = true; Console.WriteLine("Application: quit"); }
        public static void OpenURL(string url) => Console.WriteLine("Application: open " + url);
    }

    public enum KeyCode { LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>The keys the host holds down.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Audio: plays " + clip.name);
    }

    public class Texture : Object { }

    public class Material
    {
        public Texture mainTexture;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public Vector3 destination;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}
