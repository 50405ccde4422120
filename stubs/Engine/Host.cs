// Stand-in for Unity's player loop: frames, lifecycle messages, coroutines, scenes, resources and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Behaviour> starts = new List<Behaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour b, string m, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Task task, Action done)> web = new List<(Task, Action)>();
        internal static readonly List<(double due, Action a)> timers = new List<(double, Action)>();
        internal static readonly List<(double due, Action a)> loom = new List<(double, Action)>();
        internal static readonly List<DG.Tweening.Tween> tweens = new List<DG.Tweening.Tween>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int hold, frameCount, pendingScene = -1;
        internal static double time, realtime, levelTime, deltaTime, unscaledDeltaTime, timeScale = 1;
        static bool inFrame, inEndOfFrame;

        public static IEnumerable<GameObject> AllObjects => Live().ToList();
        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.asset && !g.destroyed);
        internal static bool Due(double t) => time >= t - 1e-4;

        public static void BeginLoad() => hold++;

        public static void EndLoad()
        {
            if (--hold == 0) WakeAll(Live().ToList());
        }

        static void WakeAll(List<GameObject> list)
        {
            foreach (var g in list)
                foreach (var b in g.comps.OfType<Behaviour>().ToList())
                    if (!b.destroyed && g.activeInHierarchy) Wake(b);
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Ceiling(seconds / step - 1e-4); i > 0; i--) Frame(step);
        }

        public static void Frame(float dt)
        {
            foreach (var w in web.ToList())
            {
                w.task.Wait();
                web.Remove(w);
                Safe(w.done);
            }
            inFrame = true;
            frameCount++;
            realtime += dt;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            levelTime += deltaTime;
            foreach (var b in starts.ToList())
            {
                if (b.destroyed) starts.Remove(b);
                else if (b.live && !b.started)
                {
                    b.started = true;
                    starts.Remove(b);
                    Send(b, "Start");
                }
            }
            // Only Start and Update are sent each frame; FixedUpdate and LateUpdate, which Unity
            // also calls, are never sent.
            foreach (var g in objects.ToList())
                foreach (var b in g.comps.OfType<Behaviour>().ToList())
                    if (b.live && b.started && !b.destroyed) Send(b, "Update");
            foreach (var i in invokes.ToList())
            {
                if (!Due(i.due) || !invokes.Remove(i) || i.b.destroyed) continue;
                var m = Find(i.b.GetType(), i.m);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.m + " couldn't be called.");
                else Call(i.b, m);
            }
            foreach (var c in routines.ToList())
                if (!c.done && !(c.wait is WaitForEndOfFrame) && c.frame <= frameCount && Ready(c)) Step(c);
            foreach (var t in tweens.ToList()) Safe(() => t.Advance((float)deltaTime));
            RunDue(timers);
            RunDue(loom);
            inEndOfFrame = true;
            foreach (var c in routines.ToList())
                if (!c.done && c.wait is WaitForEndOfFrame && c.frame <= frameCount) Step(c);
            inEndOfFrame = false;
            routines.RemoveAll(c => c.done);
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in queue) DestroyNow(o);
            inFrame = false;
            if (pendingScene >= 0)
            {
                var s = pendingScene;
                pendingScene = -1;
                LoadScene(s);
            }
        }

        static bool Ready(Coroutine c) => c.wait switch
        {
            WaitForSeconds _ => Due(c.until),
            AsyncOperation a => a.isDone,
            Coroutine o => o.done,
            _ => true
        };

        static void RunDue(List<(double due, Action a)> list)
        {
            List<(double due, Action a)> due;
            lock (list)
            {
                due = list.Where(e => Due(e.due)).ToList();
                list.RemoveAll(due.Contains);
            }
            foreach (var e in due) Safe(e.a);
        }

        internal static void Safe(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static void SendApplicationQuit()
        {
            foreach (var c in Live().SelectMany(g => g.comps).ToList()) Send(c, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void Reset()
        {
            // An OnDestroy may make new objects (a singleton asked for again): those go too.
            while (objects.Any(g => !g.destroyed)) foreach (var g in objects.ToList()) DestroyNow(g);
            objects.Clear(); destroyQueue.Clear(); starts.Clear(); routines.Clear(); invokes.Clear(); web.Clear();
            timers.Clear(); lock (loom) loom.Clear(); tweens.Clear(); assets.Clear(); scenes.Clear();
            hold = frameCount = 0;
            pendingScene = -1;
            time = realtime = levelTime = deltaTime = unscaledDeltaTime = 0;
            timeScale = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        internal static MethodInfo Find(Type t, string name, params Type[] args)
        {
            lock (methods)
            {
                if (methods.TryGetValue((t, name, args.Length), out var m)) return m;
                for (var b = t; m == null && b != null && b.Assembly != typeof(Object).Assembly; b = b.BaseType)
                    m = b.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
                return methods[(t, name, args.Length)] = m;
            }
        }

        internal static object Call(object target, MethodInfo m, params object[] args)
        {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogException(e); return null; }
        }

        internal static void Send(Component c, string msg, params object[] args)
        {
            var m = Find(c.GetType(), msg, args.Select(a => a.GetType()).ToArray());
            if (m != null) Call(c, m, args);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b._enabled && !b.live && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                if (!b.started) starts.Add(b);
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            b.live = false;
            Send(b, "OnDisable");
        }

        internal static void StopRoutines(MonoBehaviour b)
        {
            foreach (var c in routines.Where(c => c.owner == b)) c.done = true;
        }

        internal static void Refresh(GameObject root, Action change)
        {
            var tree = root.transform.Tree().Select(t => t.gameObject).ToList();
            var was = tree.Where(g => g.activeInHierarchy).ToList();
            change();
            foreach (var b in was.Where(g => !g.activeInHierarchy).SelectMany(g => g.comps.OfType<Behaviour>()).ToList())
            {
                if (b.live) Disable(b);
                if (b is MonoBehaviour mb) StopRoutines(mb);
            }
            if (hold == 0) WakeAll(tree.Except(was).ToList());
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it with an error.
                if (c is Transform) return;
                if (c is Behaviour b)
                {
                    if (b.live) Disable(b);
                    if (b.awake) Send(b, "OnDestroy");
                    if (b is MonoBehaviour mb) StopRoutines(mb);
                }
                c.gameObject.comps.Remove(c);
                c.destroyed = true;
                return;
            }
            if (!(o is GameObject root)) { o.destroyed = true; return; }
            var tree = root.transform.Tree().Select(t => t.gameObject).ToList();
            foreach (var b in tree.SelectMany(g => g.comps.OfType<Behaviour>()).ToList())
                if (b.live) Disable(b);
            foreach (var b in tree.SelectMany(g => g.comps.OfType<Behaviour>()).ToList())
            {
                if (b.awake) Send(b, "OnDestroy");
                if (b is MonoBehaviour mb) StopRoutines(mb);
            }
            root.transform._parent?.children.Remove(root.transform);
            foreach (var g in tree)
            {
                g.destroyed = true;
                g.comps.ForEach(x => x.destroyed = true);
                objects.Remove(g);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, name = name };
            c.stack.Push(routine);
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x)
                {
                    Debug.LogException(x);
                    c.done = true;
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator n)
                {
                    c.stack.Push(n);
                    continue;
                }
                c.wait = y;
                c.frame = y is WaitForEndOfFrame && inFrame && !inEndOfFrame ? frameCount : frameCount + 1;
                if (y is WaitForSeconds w) c.until = time + w.seconds;
                return;
            }
        }

        internal static GameObject Clone(GameObject original, out Dictionary<Object, Object> map, Action<Transform> place = null)
        {
            map = new Dictionary<Object, Object>();
            hold++;
            var root = CloneTree(original.transform, null, map).gameObject;
            root.name = original.name + "(Clone)";
            // Every instance field declared on the component's own classes is copied, private and
            // unserialized ones included, with references into the original tree redirected to the
            // clone; Unity's Instantiate copies only serialized fields.
            foreach (var pair in map)
                for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(RectTransform) && t != typeof(Object) && t != typeof(GameObject); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            place?.Invoke(root.transform);
            if (--hold == 0) WakeAll(root.transform.Tree().Select(t => t.gameObject).ToList());
            return root;
        }

        static Transform CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map)
        {
            var s = src.gameObject;
            var g = new GameObject(s.name) { tag = s.tag, layer = s.layer };
            if (!s.activeSelf) g.SetActive(false);
            var t = (RectTransform)g.transform;
            var r = (RectTransform)src;
            t.position = r.position; t.localScale = r.localScale; t.rotation = r.rotation;
            t.rect = r.rect; t.pivot = r.pivot; t.anchoredPosition = r.anchoredPosition;
            t._parent = parent;
            parent?.children.Add(t);
            map[s] = g;
            map[src] = t;
            foreach (var c in s.comps.Skip(1))
            {
                var n = g.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)n)._enabled = b._enabled;
                map[c] = n;
            }
            foreach (var ch in src.children) CloneTree(ch, t, map);
            return t;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return v is Events.UnityEventBase e ? e.Copy() : v;
        }

        internal static void LoadScene(int index)
        {
            // Called outside a frame, the scene is rebuilt before LoadScene returns; Unity's
            // SceneManager.LoadScene never completes until the next frame.
            if (inFrame)
            {
                pendingScene = index;
                return;
            }
            foreach (var g in Live().Where(g => g.transform.parent is null && !g.keep).ToList()) DestroyNow(g);
            levelTime = 0;
            BeginLoad();
            Safe(scenes[index].build);
            EndLoad();
        }
    }

    public static class Time
    {
        public static float time => (float)EngineHost.time;
        /// <summary>
        /// Not capped here, unlike Unity, which limits deltaTime to Time.maximumDeltaTime.
        /// </summary>
        public static float deltaTime => (float)EngineHost.deltaTime;
        public static float unscaledDeltaTime => (float)EngineHost.unscaledDeltaTime;
        /// <summary>
        /// Advances only by the dt passed to Frame, so it is simulated time rather than the
        /// wall-clock time Unity reports.
        /// </summary>
        public static float realtimeSinceStartup => (float)EngineHost.realtime;
        public static float timeSinceLevelLoad => (float)EngineHost.levelTime;
        public static float timeScale { get => (float)EngineHost.timeScale; set => EngineHost.timeScale = value; }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text => Encoding.UTF8.GetString(bytes);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(TextAsset)) return EngineHost.assets.TryGetValue(path, out var a) ? a as T : null;
            // Text assets are read from a Resources folder under the program's base directory on
            // every call, each time as a new TextAsset. The file is matched by name with any
            // extension, taking the first in sorted order, so "a/b" finds "Resources/a/b.json".
            // Unity returns the same loaded asset on repeat calls.
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
            return file == null ? null : (T)(Object)new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
        }

        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g)
                foreach (var t in g.transform.Tree()) t.gameObject.asset = true;
            EngineHost.assets[path] = asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void AddScene(string name, Action build) => EngineHost.scenes.Add((name, build));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < EngineHost.scenes.Count) EngineHost.LoadScene(sceneBuildIndex);
            else Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
        }

        public static void LoadScene(string sceneName)
        {
            // Matches the scene name only; Unity also accepts a scene path here.
            var i = EngineHost.scenes.FindIndex(s => s.name == sceneName);
            if (i >= 0) EngineHost.LoadScene(i);
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }
    }
}
