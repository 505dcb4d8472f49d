// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
// Not Unity's code; only what the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model in memory, with some gaps: SetActive here only flips a flag,
    /// whereas Unity also runs OnEnable and OnDisable on the object's behaviours, and the tag
    /// setter takes any string, where Unity throws for a tag that is not defined.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; } = "";
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";
        internal Object Copy() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object obj) => Engine.Keep(obj);
        public static T FindObjectOfType<T>() where T : Component =>
            Engine.Active<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool on = true;
        internal bool kept;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => on;
        public bool activeInHierarchy => on && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value) => on = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => !c.destroyed);
        public T[] GetComponentsInChildren<T>() where T : Component =>
            Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        /// <summary>
        /// AddComponent here only adds the component to the list; on an active object Unity runs
        /// its Awake and OnEnable before the call returns.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            return c;
        }
        public void SendMessage(string methodName)
        {
            bool any = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                any |= Engine.Send(b, methodName);
            if (!any) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) =>
            Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// Unity's primitive gets a mesh, a renderer and a sphere collider of radius 0.5; this stub
        /// gives only a box Collider of size 1.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<Collider>();
            return go;
        }
    }

    public enum PrimitiveType { Sphere }
    public enum Space { World, Self }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && go.activeInHierarchy && !destroyed;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => i.owner == this && i.method == methodName);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
    }

    public class Coroutine { internal MonoBehaviour owner; internal IEnumerator routine; internal double until; internal int frame; }
    public class WaitForSeconds { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public class Transform : Component
    {
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

        /// <summary>
        /// Like Unity, keeps world position and rotation, but unlike Unity it leaves localScale
        /// unchanged, so a scaled parent rescales the child.
        /// </summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                var p = position; var r = rotation;
                SetParentKeepLocal(value);
                position = p; rotation = r;
            }
        }
        internal void SetParentKeepLocal(Transform value)
        {
            _parent?.children.Remove(this);
            _parent = value;
            value?.children.Add(this);
        }

        public Vector3 lossyScale => _parent == null ? ls : Vector3.Scale(_parent.lossyScale, ls);
        public Vector3 position
        {
            get => _parent == null ? lp : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, lp);
            set
            {
                if (_parent == null) { lp = value; return; }
                var v = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
                var s = _parent.lossyScale;
                lp = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => _parent == null ? lr : _parent.rotation * lr;
            set => lr = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) lr = lr * Quaternion.Euler(x, y, z);
            else rotation = Quaternion.Euler(x, y, z) * rotation;
        }
    }
}
