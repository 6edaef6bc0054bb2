// Stand-in for the Unity engine's player loop and its static services: the frame, scene loading,
// Time, Input, Debug and PlayerPrefs (in memory). Engine is the part the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static string[] scenes;
        public static Action<string> build;
        public static readonly List<GameObject> roots = new List<GameObject>();
        public static readonly List<string> log = new List<string>();
        internal static double now;
        internal static int scene = -1, pendingLoad = -1;
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        internal static readonly List<AsyncOperation> asyncs = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        // Everything goes: objects, timers, stored values, the SDK's answers.
        public static void Reset()
        {
            roots.ToList().ForEach(r => r.Remove());
            invokes.Clear(); coroutines.Clear(); destroys.Clear(); asyncs.Clear(); log.Clear();
            PlayerPrefs.DeleteAll();
            AndroidJavaObject.answers.Clear();
            now = 0; Time.timeScale = 1; pendingLoad = -1;
        }

        public static IEnumerable<GameObject> Objects(bool activeOnly) => roots.ToList().SelectMany(r => Tree(r, activeOnly));

        internal static IEnumerable<GameObject> Tree(GameObject g, bool activeOnly)
        {
            if (activeOnly && !g.activeSelf) yield break;
            yield return g;
            foreach (Transform c in g.transform.children.ToList())
                foreach (GameObject d in Tree(c.gameObject, activeOnly)) yield return d;
        }

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Awake(GameObject root) => Scripts(Tree(root, true)).ForEach(Wake);

        static void Wake(MonoBehaviour s)
        {
            if (s.awoken) return;
            s.awoken = true;
            Call(s, "Awake", null, out _);
        }

        // Calls a method by name; as in the engine, an exception is logged and the frame goes on.
        internal static bool Call(MonoBehaviour s, string name, object arg, out object result)
        {
            result = null;
            if (!methods.TryGetValue((s.GetType(), name), out MethodInfo m))
                methods[(s.GetType(), name)] = m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, ps[0].ParameterType) };
            try { result = m.Invoke(s, args); }
            catch (TargetInvocationException e) { Print("error " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            return true;
        }

        // Old objects go, but those kept by DontDestroyOnLoad; the new scene is built, then woken.
        public static void Load(int index)
        {
            roots.Where(r => !r.keep).ToList().ForEach(r => r.Remove());
            asyncs.Clear();
            pendingLoad = -1;
            scene = index;
            Print("scene " + scenes[index]);
            build(scenes[index]);
            roots.ToList().ForEach(Awake);
        }

        static bool Live(MonoBehaviour s) => !s.destroyed && s.enabled && s.gameObject.activeInHierarchy;

        public static void Frame()
        {
            now += Time.deltaTime;
            Time.frameCount++;
            List<MonoBehaviour> scripts = Scripts(Objects(true));
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                if (!Live(s)) continue;
                Wake(s);
                s.started = true;
                Call(s, "Start", null, out _);
            }
            foreach (MonoBehaviour s in scripts) if (s.started && Live(s)) Call(s, "Update", null, out _);
            foreach (MonoBehaviour s in scripts) if (s.started && Live(s)) Call(s, "LateUpdate", null, out _);
            foreach (var i in invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method, null, out _);
            }
            // Coroutines resume here, after LateUpdate. Unity resumes one waiting on a plain yield
            // between Update and LateUpdate.
            foreach (var c in coroutines.ToList())
            {
                bool waiting = c.routine.Current is AsyncOperation a && !a.isDone;
                if (c.owner.destroyed || !waiting && !c.routine.MoveNext()) coroutines.Remove(c);
            }
            foreach (var d in destroys.Where(d => d.due <= now + 1e-6).ToList())
            {
                destroys.Remove(d);
                d.obj.Remove();
            }
            Input.keyDown = null;
            // A queued async load with activation allowed completes at the end of the frame that
            // finds it, with no progress in between; Unity loads over one or more frames.
            AsyncOperation ready = asyncs.FirstOrDefault(a => a.allowSceneActivation);
            if (pendingLoad >= 0) Load(pendingLoad);
            else if (ready != null)
            {
                ready.isDone = true;
                Load(ready.scene);
            }
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        public bool isDone;
        internal int scene;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// This is a fixed step of 0.02 seconds scaled by timeScale; Unity measures the real time
        /// between frames.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static int frameCount;
    }

    public enum KeyCode { Escape, Delete }

    public static class Input
    {
        // Set by the host; true for one frame.
        public static KeyCode? keyDown;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log " + message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are held, and only in memory, so they are lost when the process ends. Unity
        /// also stores floats and strings, and writes them to persistent storage.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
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
        public static Scene GetActiveScene() => new Scene { name = Engine.scenes[Engine.scene], buildIndex = Engine.scene };

        // Loads at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingLoad = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Index(sceneName));

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation a = new AsyncOperation { scene = Index(sceneName) };
            if (a.scene >= 0) Engine.asyncs.Add(a);
            return a;
        }

        static int Index(string sceneName)
        {
            int i = Array.IndexOf(Engine.scenes, sceneName);
            if (i < 0) Engine.Print("error scene " + sceneName + " is not in the build list");
            return i;
        }
    }
}
