// Stand-in for the Unity engine: the player loop, scenes, timers and coroutines, and the host side
// (reset, scene builders, first scene, frame steps, input). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; }
        internal static readonly List<Timer> invokes = new List<Timer>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly List<Action> later = new List<Action>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pendingLevel;
        internal static int frame;

        /// <summary>Seconds of one frame (60 frames a second unless the host says otherwise).</summary>
        public static float FrameTime = 1f / 60f;
        /// <summary>Every line the game logged, for the host.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Called with the scene's name each time a scene has been built.</summary>
        public static Action<string> SceneLoaded;
        public static string LastURL;

        // ---- host side ----
        public static void Reset()
        {
            foreach (var g in scene.ToArray()) g.destroyed = true;
            scene.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear(); later.Clear(); builders.Clear();
            Log.Clear(); PlayerPrefs.prefs.Clear(); Input.HostPointer(Vector2.zero, false); Input.Clear(); Input.axes.Clear(); GUILayout.Clear();
            pendingLevel = null; SceneLoaded = null; LastURL = null; frame = 0; FrameTime = 1f / 60f;
            Time.timeScale = 1; Time.t = 0; Time.deltaTime = 0; Time.realtime = 0;
            Screen.width = 1280; Screen.height = 800; AudioListener.pause = false;
            Application.loadedLevelName = "";
            Advertisement.isInitialized = false;
            GoogleIABManager.Reset(); Prime31.PlayGameServices.Reset(); OneSignal.Reset();
            PlusButtonsAPIExample.mee.buttonsShown = true;
        }
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;
        /// <summary>Loads a scene at once, as the first scene of a run.</summary>
        public static void LoadFirst(string sceneName) { pendingLevel = sceneName; LoadPending(); }
        /// <summary>Marks a GameObject (and its children) as a prefab: kept out of the scene.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (var g in Tree(go)) scene.Remove(g);
            return go;
        }
        public static IEnumerable<GameObject> Objects => Live();
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.prefs.OrderBy(p => p.Key, StringComparer.Ordinal);
        /// <summary>Runs something of a service at the next frame, as a plugin's callback arrives.</summary>
        internal static void Later(Action action) => later.Add(action);

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }
        public static void StepSeconds(float seconds) => Step(Math.Max(1, (int)Math.Round(seconds / FrameTime)));

        // ---- the player loop ----
        static void Frame()
        {
            frame++;
            // Here deltaTime is always the host's fixed step times timeScale. Unity instead uses
            // the measured frame time, capped by its maximum delta time.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.t += Time.deltaTime;
            Time.realtime += FrameTime;
            GUILayout.drawn.Clear();
            StartPass();
            foreach (var a in later.ToArray()) { later.Remove(a); Run(a, "service", "callback"); }
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per frame here, on the frame's own step, and not
                // at all while timeScale is 0. Unity runs it zero or more times a frame on a
                // separate fixed timestep (0.02 seconds by default), so at other frame rates the
                // counts differ.
                Call("FixedUpdate");
                Physics.Step();
            }
            if (Input.GetMouseButtonDown(0) && Camera.main
                && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit))
                foreach (var b in hit.collider.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(b, "OnMouseDown");
            Call("Update");
            RunTimers();
            Call("OnGUI");
            EndOfFrame();
            Input.Clear();
        }

        static void StartPass()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in Behaviours().Where(b => !b.awoken).ToArray())
                {
                    b.awoken = true; again = true; Send(b, "Awake");
                }
                foreach (var b in Behaviours().Where(b => b.awoken && !b.started).ToArray())
                    if (b.isActiveAndEnabled) { b.started = true; again = true; Send(b, "Start"); }
            }
        }

        /// <summary>The components of type T on the scene's objects that are active in the hierarchy.</summary>
        internal static IEnumerable<T> Active<T>() where T : Component =>
            Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());

        static IEnumerable<MonoBehaviour> Behaviours() => Active<MonoBehaviour>().Where(b => !b.destroyed);

        static void Call(string message)
        {
            foreach (var b in Behaviours().ToArray())
                if (b.started && b.isActiveAndEnabled) Send(b, message);
        }

        internal static IEnumerable<GameObject> Live() => scene.Where(g => !g.destroyed);
        internal static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message on a behaviour if it has it; an exception is logged and the loop goes on.</summary>
        internal static bool Send(MonoBehaviour b, string message, object arg = null)
        {
            var m = Method(b.GetType(), message);
            if (m == null) return false;
            Run(() => m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null), b.GetType().Name, message);
            return true;
        }

        static void Run(Action action, string script, string message)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
                Debug.Log(e.GetType().Name + ": " + e.Message + " (at " + script + "." + message + ")");
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add(new Timer { owner = owner, method = method, due = Time.t + time, rate = rate });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            coroutines.Remove(c);
            bool more = false;
            Run(() => more = c.routine.MoveNext(), c.owner.GetType().Name, "coroutine");
            if (!more) return;
            // Only WaitForSeconds delays the routine here. Anything else yielded, including a
            // nested coroutine or IEnumerator, resumes it on the next frame, whereas Unity waits
            // for a yielded coroutine to finish.
            c.until = c.routine.Current is WaitForSeconds w ? Time.t + w.seconds : 0;
            c.frame = frame;
            coroutines.Add(c);
        }

        static void RunTimers()
        {
            foreach (var t in invokes.ToArray())
            {
                while (invokes.Contains(t) && t.due <= Time.t + 1e-6)
                {
                    if (t.owner.destroyed || t.owner.gameObject.destroyed) { invokes.Remove(t); break; }
                    if (t.rate < 0) invokes.Remove(t);
                    if (!Send(t.owner, t.method)) Debug.Log("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                    if (t.rate <= 0) { t.due = Time.t + 1e-3; break; }
                    t.due += t.rate;
                }
            }
            foreach (var c in coroutines.ToArray())
            {
                if (c.owner.destroyed || c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (c.frame < frame && c.until <= Time.t + 1e-6) Advance(c);
            }
        }

        // ---- objects ----
        internal static void Keep(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.kept = true;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            doomed.Add((obj, Time.t + t));
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.ToArray())
            {
                if (d.due > Time.t + 1e-6) continue;
                doomed.Remove(d);
                if (d.obj is GameObject go) Remove(go);
                else if (d.obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else d.obj.destroyed = true;
            }
            foreach (var a in AsyncOperation.pending.Where(a => a.allowSceneActivation).ToArray())
            {
                AsyncOperation.pending.Remove(a);
                pendingLevel = a.level;
            }
            LoadPending();
        }

        static void Remove(GameObject go)
        {
            go.transform.SetParentKeepLocal(null);
            foreach (var g in Tree(go).ToArray())
            {
                g.destroyed = true;
                foreach (var c in g.components) { if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy"); c.destroyed = true; }
                scene.Remove(g);
            }
            invokes.RemoveAll(i => i.owner.gameObject.destroyed);
        }

        internal static void Load(string level) => pendingLevel = level;

        static void LoadPending()
        {
            if (pendingLevel == null) return;
            string level = pendingLevel;
            pendingLevel = null;
            foreach (var g in Live().Where(g => g.transform.parent == null && !g.kept).ToArray()) Remove(g);
            AsyncOperation.pending.Clear();
            Application.loadedLevelName = level;
            if (builders.TryGetValue(level, out var build)) build();
            else Debug.Log("Scene '" + level + "' has no builder: the scene is empty.");
            SceneLoaded?.Invoke(level);
            // Each kept behaviour gets OnLevelWasLoaded with 0 as its argument, where Unity passes
            // the loaded scene's build index.
            foreach (var b in Live().Where(g => g.kept).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
                Send(b, "OnLevelWasLoaded", 0);
        }

        /// <summary>Copies a GameObject with its children and components; references inside the copy point at the copy.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(src, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                        else if (v is Array a)
                        {
                            var b = (Array)a.Clone();
                            for (int i = 0; i < b.Length; i++)
                                if (b.GetValue(i) is Object e && map.TryGetValue(e, out var m)) b.SetValue(m, i);
                            f.SetValue(c, b);
                        }
                    }
            copy.name = src.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag };
            go.SetActive(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParentKeepLocal(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var n = (Component)c.Copy();
                n.go = go;
                if (n is MonoBehaviour b) b.awoken = b.started = false;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children.ToArray()) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double realtime;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// This equals deltaTime, with none of the smoothing over past frames that Unity applies.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float time => (float)t;
        internal static double t;
    }

    public static class Screen
    {
        /// <summary>
        /// These stay at 1280 by 800 until the host changes them, whereas Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width = 1280, height = 800;
        /// <summary>
        /// The value is only stored: setting it keeps no device awake, unlike Unity's.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public class AsyncOperation
    {
        internal static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        internal string level;
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) => Engine.Load(name);
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { level = name };
            AsyncOperation.pending.Add(op);
            return op;
        }
        public static void OpenURL(string url)
        {
            // Nothing is opened; the address is only recorded for the host and logged.
            Engine.LastURL = url;
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message?.ToString() ?? "Null";
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }
        /// <summary>
        /// Nothing is drawn here, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in this dictionary, which Engine.Reset clears, whereas Unity writes them
        /// to disk so they outlast the run.
        /// </summary>
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
    }
}
