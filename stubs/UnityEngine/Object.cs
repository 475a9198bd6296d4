/*
 * Stand-in for the Unity engine (not Unity's source): Object with its "fake null", GameObject,
 * Component, Behaviour, MonoBehaviour (invokes) and the Inspector
 * attributes, written from Unity's documentation. The lifecycle and the clone logic live in Runtime.cs.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal int id = ++nextId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objName = "";
        public virtual string name { get => objName; set => objName = value; }
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => id;
        public override bool Equals(object o) => o is Object x ? this == x : o is null && !this;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool la = a, lb = b;
            return la && lb ? ReferenceEquals(a, b) : la == lb;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => (T)Runtime.Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Runtime.Clone(original, null, false, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Runtime.Clone(original, parent, false, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) { if (obj) Runtime.DestroyLater(obj, t); }
        public static void DestroyImmediate(Object obj) { if (obj) Runtime.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target) => Runtime.KeepOnLoad(target);

        public static T[] FindObjectsOfType<T>() where T : Object => Runtime.FindObjects(typeof(T)).ConvertAll(o => (T)o).ToArray();
    }

    /// <summary>
    /// Self is the only value declared. Unity's Space also has World, which is 0.
    /// </summary>
    public enum Space { Self = 1 }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> comps = new List<Component>();
        [NonSerialized] internal Transform tr;
        /// <summary>The scene of a root object; null for a prefab (outside every scene).</summary>
        [NonSerialized] internal SceneManagement.SceneData sceneData;
        [NonSerialized] internal bool activeSelfField = true;
        [NonSerialized] string tagField = "Untagged";
        [NonSerialized] string goName;
        /// <summary>
        /// A plain field that takes any int. Unity's layer property only accepts 0 to 31, and the
        /// mask shift in Physics assumes that range.
        /// </summary>
        public int layer;

        public GameObject(string name) : this(name, (Transform)null) { }
        internal GameObject(string name, Transform transformOfType)
        {
            goName = name ?? "";
            tr = transformOfType ?? new Transform();
            tr.go = this;
            comps.Add(tr);
            sceneData = SceneManagement.SceneManager.Active;
            Runtime.Register(this);
        }

        public override string name
        {
            get => goName;
            set { value ??= ""; if (value == goName) return; Runtime.Rename(this, goName, value); goName = value; }
        }
        public Transform transform => tr;
        /// <summary>
        /// Any string is accepted and null becomes "Untagged". Unity throws for a tag that is not
        /// defined in the project's tag list, and this stub has no such list.
        /// </summary>
        public string tag { get => tagField; set => tagField = value ?? "Untagged"; }
        public bool CompareTag(string t) => tagField == t;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy
        {
            get { for (var t = tr; t is not null; t = t.parentT) if (!t.go.activeSelfField) return false; return true; }
        }
        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was != activeInHierarchy) Runtime.ActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Runtime.AddComponent(this, type);

        public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.destroyed) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) { var a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default; }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(l, includeInactive, false);
            return l.ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        void Collect<T>(List<T> l, bool includeInactive, bool selfOnly)
        {
            foreach (var c in comps) if (c is T t && !c.destroyed) l.Add(t);
            if (selfOnly) return;
            foreach (var k in tr.kids) if (includeInactive || k.go.activeSelfField) k.go.Collect(l, includeInactive, false);
        }
        public static GameObject Find(string name) => Runtime.Find(name);
        /// <summary>
        /// An undefined tag gives null here, as a defined tag that no object carries does. Unity
        /// throws a UnityException for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) { var a = Runtime.FindTagged(tag, true); return a.Count > 0 ? a[0] : null; }
        public static GameObject[] FindGameObjectsWithTag(string tag) => Runtime.FindTagged(tag, false).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => go.GetComponentsInChildren(includeInactive, result);
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set { if (enabledField == value) return; enabledField = value; if (this is MonoBehaviour b) Runtime.Refresh(b); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, isOn;
        [NonSerialized] internal Life life;

        // no script starts a coroutine, so these two have nothing to stop
        public void StopCoroutine(string methodName) { }
        public void StopAllCoroutines() { }

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Runtime.AddInvoke(this, methodName, time, repeatRate);
    }

    // Inspector attributes: markers only, except RequireComponent (Runtime adds the required ones)
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    /// <summary>
    /// Only the one- and two-type constructors exist here. Unity's RequireComponent also takes a
    /// third type (m_Type2).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
    }
}
