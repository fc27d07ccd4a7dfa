// Stand-in for the Unity engine's player loop, not Unity itself: frames of 1/60 s, Awake, Start
// and Update, scaled Invoke, messages and scene loading by name. The host (Play/) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 1f / 60f;

        internal static readonly List<GameObject> Live = new List<GameObject>();
        internal static double scaledTime, unscaledTime;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour target, string method, double at, long order)> pending =
            new List<(MonoBehaviour, string, double, long)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static long order;
        static string sceneToLoad;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Roots => Live.Where(g => !g.transform.parent);

        /// <summary>Starts afresh: no objects, scenes or pending calls, time 0, prefs and services reloaded.</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots.ToList()) Destroy(root);
            scenes.Clear();
            pending.Clear();
            sceneToLoad = null;
            scaledTime = unscaledTime = 0;
            Time.timeScale = 1f;
            QuitRequested = false;
            PlayerPrefs.Reload();
            Social.Active = null;
            AppodealAds.Unity.Api.Appodeal.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>As in Unity, the scene loads at the start of the next frame; the last one asked for wins.</summary>
        internal static void LoadScene(string name) => sceneToLoad = name;

        static void Destroy(GameObject g)
        {
            for (int i = 0; i < g.transform.childCount; i++) Destroy(g.transform.GetChild(i).gameObject);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            Live.Remove(g);
            pending.RemoveAll(p => p.target.gameObject == g);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Live.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b);

        /// <summary>Sends Awake to the components of active objects that have not had it.</summary>
        public static void Awaken()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
        }

        /// <summary>One frame: a scene asked for loads, Start where due, Update on every active, enabled component, then due Invokes.</summary>
        public static void Frame(KeyCode? keyDown = null)
        {
            Input.keyDown = keyDown;
            unscaledTime += FrameSeconds;
            scaledTime += FrameSeconds * Time.timeScale;
            if (sceneToLoad != null)
            {
                // Every object not kept with DontDestroyOnLoad goes, then the scene's builder runs.
                foreach (GameObject root in Roots.Where(g => !g.kept).ToList()) Destroy(root);
                string name = sceneToLoad;
                sceneToLoad = null;
                scenes[name]();
            }
            Awaken();
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
            while (true)
            {
                var due = pending.Where(p => p.at <= scaledTime + 1e-6).OrderBy(p => p.at).ThenBy(p => p.order).ToList();
                if (due.Count == 0) break;
                pending.Remove(due[0]);
                Send(due[0].target, due[0].method);
            }
            Input.keyDown = null;
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay) =>
            pending.Add((target, method, scaledTime + delay, order++));

        internal static void Cancel(MonoBehaviour target, string method) =>
            pending.RemoveAll(p => p.target == target && (method == null || p.method == method));

        /// <summary>Sends a message to every component of every live object.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours()) Send(b, method, args);
        }

        public static void Send(GameObject g, string method, params object[] args)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, method, args);
        }

        /// <summary>Calls the method of that name declared nearest to the component's own class, if any.</summary>
        public static void Send(MonoBehaviour b, string method, params object[] args)
        {
            var key = (b.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            try
            {
                m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
