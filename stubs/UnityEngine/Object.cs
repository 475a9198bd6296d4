/*
 * Stand-in for the Unity engine (not Unity's source): Object with its "fake null", GameObject,
 * Component, Behaviour, MonoBehaviour (invokes, coroutines), yield instructions and the Inspector
 * attributes, written from Unity's documentation. The lifecycle and the clone logic live in Runtime.cs.
 */
using System;
using System.Collections;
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
        public int GetInstanceID() => id;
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

        /// <summary>Copy of an asset (no GameObject): a member-wise clone with its own arrays and collections.
        /// Engine types whose state needs more may override it.</summary>
        internal virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            c.id = ++nextId;
            c.destroyed = false;
            for (var t = GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(Runtime.DeclaredInstance))
                {
                    var v = f.GetValue(c);
                    if (v is Array a) f.SetValue(c, a.Clone());
                    else if (v is ICollection && f.FieldType.GetConstructor(new[] { v.GetType() }) == null && v.GetType().IsGenericType)
                        try { f.SetValue(c, Activator.CreateInstance(v.GetType(), v)); } catch { }
                }
            return c;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Runtime.Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Runtime.Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            (T)Runtime.Clone(original, parent, worldPositionStays, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Runtime.Clone(original, null, false, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Runtime.Clone(original, parent, false, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) { if (obj) Runtime.DestroyLater(obj, t); }
        public static void DestroyImmediate(Object obj) { if (obj) Runtime.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target) => Runtime.KeepOnLoad(target);

        public static T FindObjectOfType<T>() where T : Object { foreach (var o in Runtime.FindObjects(typeof(T))) return (T)o; return null; }
        public static T[] FindObjectsOfType<T>() where T : Object => Runtime.FindObjects(typeof(T)).ConvertAll(o => (T)o).ToArray();
    }

    public enum Space { World, Self }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> comps = new List<Component>();
        [NonSerialized] internal Transform tr;
        /// <summary>The scene of a root object; null for a prefab (outside every scene).</summary>
        [NonSerialized] internal SceneManagement.SceneData sceneData;
        [NonSerialized] internal bool activeSelfField = true;
        [NonSerialized] string tagField = "Untagged";
        [NonSerialized] string goName;
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, (Transform)null) { }
        public GameObject(string name, params Type[] components) : this(name, (Transform)null)
        {
            foreach (var t in components) AddComponent(t);
        }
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
        public GameObject gameObject => this;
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
        public SceneManagement.Scene scene => new SceneManagement.Scene(Runtime.RootOf(this).sceneData);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Runtime.AddComponent(this, type);

        public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.destroyed) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { var l = new List<T>(); Collect(l, false, true); return l.ToArray(); }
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
        public void GetComponents<T>(List<T> result) { result.Clear(); result.AddRange(GetComponents<T>()); }
        void Collect<T>(List<T> l, bool includeInactive, bool selfOnly)
        {
            foreach (var c in comps) if (c is T t && !c.destroyed) l.Add(t);
            if (selfOnly) return;
            foreach (var k in tr.kids) if (includeInactive || k.go.activeSelfField) k.go.Collect(l, includeInactive, false);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = tr; t is not null; t = t.parentT) { var c = t.go.GetComponent<T>(); if (c != null) return c; }
            return default;
        }
        public static GameObject Find(string name) => Runtime.Find(name);
        public static GameObject FindWithTag(string tag) { var a = Runtime.FindTagged(tag, true); return a.Count > 0 ? a[0] : null; }
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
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
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => go.GetComponentsInChildren(includeInactive, result);
        public void GetComponents<T>(List<T> result) => go.GetComponents(result);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set { if (enabledField == value) return; enabledField = value; if (this is MonoBehaviour b) Runtime.Refresh(b); }
        }
        public bool isActiveAndEnabled => enabledField && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, isOn;
        [NonSerialized] internal Life life;


        public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Runtime.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Runtime.StartCoroutine(this, (IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
        }
        public void StopCoroutine(Coroutine routine) => Runtime.StopCoroutines(this, c => c == routine);
        public void StopCoroutine(IEnumerator routine) => Runtime.StopCoroutines(this, c => c.routine == routine);
        public void StopCoroutine(string methodName) => Runtime.StopCoroutines(this, c => c.method == methodName);
        public void StopAllCoroutines() => Runtime.StopCoroutines(this, c => true);

        public void Invoke(string methodName, float time) => Runtime.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Runtime.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Runtime.invokes.RemoveAll(i => i.owner == (object)this);
        public void CancelInvoke(string methodName) => Runtime.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        public bool IsInvoking() => Runtime.invokes.Exists(i => i.owner == (object)this);
        public bool IsInvoking(string methodName) => Runtime.invokes.Exists(i => i.owner == (object)this && i.method == methodName);
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal object waitFor;
        internal bool done;
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    // Inspector attributes: markers only, except RequireComponent (Runtime adds the required ones)
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
    public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
}
