// Stand-in for Unity's UnityEngine core: objects, components, game objects, transforms, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }

        static bool Alive(Object o) => o is object && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => a is null ? !Alive(b) : b is null ? !Alive(a) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj)
        {
            if (Alive(obj)) EngineHost.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // This marks the root of the target's hierarchy, so a child keeps its whole tree
            // alive; Unity applies it only to root objects and warns for a child.
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is object) go.transform.Root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Clone(original, t => { t.position = position; t.rotation = rotation; });

        static T Clone<T>(T original, Action<Transform> place) where T : Object
        {
            if (original is GameObject go) return (T)(Object)EngineHost.Clone(go, out _, place);
            // Any other object is copied member by member with its name unchanged; Unity's
            // Instantiate appends (Clone) to the copy's name.
            if (!(original is Component c)) return (T)original.MemberwiseClone();
            EngineHost.Clone(c.gameObject, out var map, place);
            return (T)map[c];
        }

        public static T FindObjectOfType<T>() where T : Object =>
            EngineHost.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true, awake, live, started;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (!value && live) EngineHost.Disable(this);
                else if (value && EngineHost.hold == 0 && gameObject.activeInHierarchy) EngineHost.Wake(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartRoutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineHost.Find(GetType(), methodName);
            if (m != null) return EngineHost.StartRoutine(this, (IEnumerator)EngineHost.Call(this, m), methodName);
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in EngineHost.routines.Where(c => c.owner == this && c.name == methodName)) c.done = true;
        }

        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, EngineHost.time + time));

        public void CancelInvoke(string methodName) => EngineHost.invokes.RemoveAll(i => i.b == this && i.m == methodName);

        public void CancelInvoke() => EngineHost.invokes.RemoveAll(i => i.b == this);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool keep, asset;
        bool _active = true;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !asset && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every object here gets a RectTransform, where a new Unity GameObject gets a plain
            // Transform.
            transform = new RectTransform { gameObject = this };
            comps.Add(transform);
            EngineHost.objects.Add(this);
        }

        public void SetActive(bool value) => EngineHost.Refresh(this, () => _active = value);

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>() =>
            transform.Tree().Select(t => t.gameObject).Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            comps.Add(c);
            if (c is Behaviour b && EngineHost.hold == 0 && activeInHierarchy) EngineHost.Wake(b);
            return c;
        }

        /// <summary>
        /// Matches the whole name only; Unity also treats a name containing '/' as a hierarchy
        /// path.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => EngineHost.Live().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position, rotation and scale are stored per object, so moving a parent does not move its
        /// children, unlike Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal Transform Root => _parent is null ? this : _parent.Root;
        internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        public void SetParent(Transform p) => EngineHost.Refresh(gameObject, () =>
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        });
    }

    public class RectTransform : Transform
    {
        public Rect rect { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get; set; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
