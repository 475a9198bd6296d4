/*
 * Stand-in for the Unity engine (not Unity's source): Transform, the hierarchy and the local/world
 * space conversions (position, rotation and scale follow the parent), written from Unity's documentation.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Vector3 lp, ls = Vector3.one;
        [NonSerialized] internal Quaternion lr = Quaternion.identity;
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> kids = new List<Transform>();

        protected internal Transform() { }

        void Moved() => Physics.Moved(this);

        public Vector3 localPosition { get => lp; set { lp = value; Moved(); } }
        public Quaternion localRotation { get => lr; set { lr = value.normalized; Moved(); } }
        public Vector3 localScale { get => ls; set { ls = value; Moved(); } }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentT is null ? lp : parentT.TransformPoint(lp);
            set => localPosition = parentT is null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get { var q = lr; for (var p = parentT; p is not null; p = p.parentT) q = p.lr * q; return q; }
            set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 lossyScale
        {
            get { var s = ls; for (var p = parentT; p is not null; p = p.parentT) s = Vector3.Scale(p.ls, s); return s; }
        }

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public Matrix4x4 localToWorldMatrix
        {
            get { var m = Matrix4x4.TRS(lp, lr, ls); return parentT is null ? m : parentT.localToWorldMatrix * m; }
        }
        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public Vector3 TransformPoint(Vector3 p)
        {
            for (var t = this; t is not null; t = t.parentT) p = t.lp + t.lr * Vector3.Scale(t.ls, p);
            return p;
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT is not null) p = parentT.InverseTransformPoint(p);
            p = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => RotateBy(Quaternion.Euler(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => RotateBy(Quaternion.AngleAxis(angle, axis), relativeTo);
        void RotateBy(Quaternion q, Space s)
        {
            if (s == Space.Self) localRotation = lr * q;
            else rotation = q * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public int childCount => kids.Count;
        /// <summary>
        /// An index outside 0..childCount-1 throws the list's ArgumentOutOfRangeException in this
        /// stub, where Unity throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) => kids[index];
        internal bool IsChildOf(Transform p) { for (var t = this; t is not null; t = t.parentT) if (t == (object)p) return true; return false; }
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();

        /// <summary>A child by name, or by a path "a/b" below this transform (inactive ones too).</summary>
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var k in t.kids) if (!k.destroyed && k.go.name == part) { next = k; break; }
                if (next is null) return null;
                t = next;
            }
            return t;
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p is not null && (p.destroyed || p.IsChildOf(this))) { if (!p.destroyed) Debug.LogError("Cannot parent " + name + " under its own child"); return; }
            if (p == (object)parentT) return;
            Vector3 wp = position, sc = lossyScale;
            Quaternion wr = rotation;
            bool wasActive = go.activeInHierarchy;
            var scene = Runtime.RootOf(go).sceneData;
            parentT?.kids.Remove(this);
            parentT = p;
            if (p is null) go.sceneData = scene;
            else p.kids.Add(this);
            if (worldPositionStays)
            {
                var ps = p is null ? Vector3.one : p.lossyScale;
                ls = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
                rotation = wr;
                position = wp;
            }
            Moved();
            if (wasActive != go.activeInHierarchy) Runtime.ActiveChanged(go);
        }
    }
}
