// Stand-in for the Unity engine's objects, scenes and frame loop: only the members that the game's
// scripts, the example and the tests call. The host (the example, or a test) gives the scenes and
// builds their objects, then runs frames; scripts get Awake, Start, Update, coroutines and Invoke
// as Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // A destroyed or missing object reads as false, as in Unity.
        public static implicit operator bool(Object o) => o != null;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            foreach (var component in original.components)
                if (!(component is Transform))
                    copy.Attach((Component)component.MemberwiseClone());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active;
        public void SetActive(bool value) => active = value;

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is MonoBehaviour script)
                script.awoken = script.started = false;
            components.Add(component);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { body = routine });

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add(new Engine.Routine { owner = this, method = methodName, wakeAt = Engine.clock + time });

        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => i.owner == this && i.method == methodName);
    }

    /// <summary>
    /// The frame loop that the host calls in place of the engine.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double wakeAt;
            public int frame;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
        internal static double clock;
        static int frame;

        /// <summary>Runs frames of the given length until that much real time has passed.</summary>
        public static void Run(float seconds, float frameTime = 1 / 64f)
        {
            for (var t = 0f; t < seconds - frameTime / 2; t += frameTime)
                Frame(frameTime);
        }

        public static void Frame(float frameTime = 1 / 64f)
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            clock += Time.deltaTime;
            var scripts = new List<MonoBehaviour>();
            foreach (var o in objects.ToArray())
                if (o.activeSelf)
                    foreach (var c in o.components)
                        if (c is MonoBehaviour script) scripts.Add(script);
            foreach (var s in scripts)
                if (!s.awoken) { s.awoken = true; Call(s, "Awake"); }
            foreach (var s in scripts)
                if (!s.started) { s.started = true; Call(s, "Start"); }
            foreach (var s in scripts)
                if (s.gameObject.activeSelf) Call(s, "Update");
            foreach (var i in invokes.ToArray())
                if (clock >= i.wakeAt && invokes.Remove(i)) Call(i.owner, i.method);
            foreach (var r in routines.ToArray())
                if (r.frame < frame && clock >= r.wakeAt && routines.Remove(r)) Step(r);
            // An activated async load and a LoadScene of the same frame each load their scene.
            var loading = SceneManager.loading;
            var pending = SceneManager.pending;
            if (loading != null && loading.allowSceneActivation && loading.progress == 0.9f)
                Load(loading.scene);
            else if (loading != null)
                loading.progress = Math.Min(loading.progress + 0.25f, 0.9f);
            if (pending != null) Load(pending);
        }

        static void Load(string scene)
        {
            if (SceneManager.loading != null) SceneManager.loading.isDone = true;
            SceneManager.loading = null;
            SceneManager.pending = null;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            SceneManager.active = new Scene { name = scene, buildIndex = Array.IndexOf(SceneManager.scenesInBuild, scene) };
            SceneManager.build?.Invoke(scene);
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
                r.frame = frame;
                r.wakeAt = r.body.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
                routines.Add(r);
            }
            catch (Exception e) { Console.WriteLine(e); }
        }

        // Calls a script's method by name, private ones too; an exception is printed and the frame
        // goes on, as in Unity.
        internal static void Call(Component target, string methodName, params object[] args)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scenes' names in build order, and what builds a scene's objects when it loads: both given by the host.</summary>
        public static string[] scenesInBuild = new string[0];
        public static Action<string> build;
        internal static Scene active;
        internal static string pending;
        internal static AsyncOperation loading;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new AsyncOperation { scene = sceneName };
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(scenesInBuild[sceneBuildIndex]);
        public static Scene GetActiveScene() => active;
    }
}
