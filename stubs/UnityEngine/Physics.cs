/*
 * Stand-in for the Unity engine (not Unity's source): Physics raycasts against box, sphere and mesh
 * colliders, indexed by unit grid cells so that thousands of colliders stay fast; Ray, RaycastHit,
 * Rigidbody (state only, no simulation). Written from Unity's documentation.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get => o; set => o = value; }
        public Vector3 direction { get => d; set => d = value.normalized; }
        public Vector3 GetPoint(float distance) => o + d * distance;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        [NonSerialized] internal bool dirty, big;
        [NonSerialized] internal List<long> cells = new List<long>();
        [NonSerialized] internal int stamp;
        /// <summary>World box kept while indexed; exact for a box collider whose world rotation is identity.</summary>
        [NonSerialized] internal Vector3 wmin, wmax;
        [NonSerialized] internal bool aligned;
        internal abstract Bounds WorldBounds();
        /// <summary>World-space hit along a normalized ray within max; none when the origin is strictly inside.</summary>
        internal abstract bool Hit(Ray ray, float max, out float dist, out Vector3 normal);
        internal abstract bool Holds(Vector3 p);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        const float Eps = 1e-4f;

        internal override Bounds WorldBounds()
        {
            var t = transform;
            Vector3 h = size * 0.5f, lo = default, hi = default;
            if (Math.Abs(t.rotation.w) > 1 - 1e-7f)
            {
                var s = Vector3.Scale(h, t.lossyScale);
                return new Bounds(t.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 2);
            }
            for (int i = 0; i < 8; i++)
            {
                var p = t.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                lo = i == 0 ? p : Vector3.Min(lo, p);
                hi = i == 0 ? p : Vector3.Max(hi, p);
            }
            return new Bounds((lo + hi) * 0.5f, hi - lo);
        }
        void Local(Vector3 p, out Vector3 lp, out Vector3 mn, out Vector3 mx)
        {
            lp = transform.InverseTransformPoint(p);
            Vector3 h = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
            mn = center - h; mx = center + h;
        }
        internal override bool Holds(Vector3 p)
        {
            Local(p, out var l, out var mn, out var mx);
            for (int i = 0; i < 3; i++) if (l[i] < mn[i] - Eps || l[i] > mx[i] + Eps) return false;
            return true;
        }
        internal override bool Hit(Ray ray, float max, out float dist, out Vector3 normal)
        {
            if (aligned && !dirty) return Slab(ray.origin, ray.direction, wmin, wmax, max, out dist, out normal);
            Vector3 lo = transform.InverseTransformPoint(ray.origin), ld = transform.InverseTransformPoint(ray.origin + ray.direction) - lo;
            Vector3 h = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
            if (!Slab(lo, ld, center - h, center + h, max, out dist, out normal)) return false;
            normal = (transform.rotation * normal).normalized;
            return true;
        }
        /// <summary>Ray against an axis-aligned box (origin strictly inside: no hit; on a face: hit at 0).</summary>
        internal static bool Slab(Vector3 lo, Vector3 ld, Vector3 mn, Vector3 mx, float max, out float dist, out Vector3 normal)
        {
            dist = 0; normal = default;
            bool inside = true;
            for (int i = 0; i < 3; i++) if (lo[i] <= mn[i] + Eps || lo[i] >= mx[i] - Eps) inside = false;
            if (inside) return false;
            float tIn = float.NegativeInfinity, tOut = float.PositiveInfinity;
            int axis = -1; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ld[i]) < 1e-9f)
                {
                    if (lo[i] < mn[i] - Eps || lo[i] > mx[i] + Eps) return false;
                    continue;
                }
                float t1 = (mn[i] - lo[i]) / ld[i], t2 = (mx[i] - lo[i]) / ld[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tIn) { tIn = t1; axis = i; sign = ld[i] > 0 ? -1 : 1; }
                if (t2 < tOut) tOut = t2;
            }
            if (tIn > tOut + Eps || tOut < -Eps) return false;
            dist = Math.Max(tIn, 0);
            if (dist > max) return false;
            if (axis >= 0) normal[axis] = sign;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        void World(out Vector3 c, out float r)
        {
            c = transform.TransformPoint(center);
            var s = transform.lossyScale;
            r = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }
        internal override Bounds WorldBounds() { World(out var c, out var r); return new Bounds(c, Vector3.one * (2 * r)); }
        internal override bool Holds(Vector3 p) { World(out var c, out var r); return (p - c).magnitude <= r + 1e-4f; }
        internal override bool Hit(Ray ray, float max, out float dist, out Vector3 normal)
        {
            dist = 0; normal = default;
            World(out var c, out var r);
            Vector3 oc = ray.origin - c;
            float m = oc.magnitude;
            if (m < r - 1e-4f) return false;
            if (m <= r + 1e-4f) { normal = m > 0 ? oc / m : Vector3.up; return true; }
            float b = Vector3.Dot(oc, ray.direction), disc = b * b - (m * m - r * r);
            if (disc < 0) return false;
            float t = -b - MathF.Sqrt(disc);
            if (t < 0 || t > max) return false;
            dist = t;
            normal = (ray.GetPoint(t) - c).normalized;
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        Vector3[] WorldVerts()
        {
            var v = sharedMesh ? sharedMesh.vertices : null;
            if (v == null) return Array.Empty<Vector3>();
            var t = transform;
            var w = new Vector3[v.Length];
            for (int i = 0; i < v.Length; i++) w[i] = t.TransformPoint(v[i]);
            return w;
        }
        internal override Bounds WorldBounds()
        {
            var w = WorldVerts();
            if (w.Length == 0) return new Bounds(transform.position, Vector3.zero);
            var b = new Bounds(w[0], Vector3.zero);
            foreach (var p in w) b.Encapsulate(p);
            return b;
        }
        internal override bool Holds(Vector3 p) { var b = WorldBounds(); b.extents += Vector3.one * 1e-4f; return b.Contains(p); }
        internal override bool Hit(Ray ray, float max, out float dist, out Vector3 normal)
        {
            dist = float.MaxValue; normal = default;
            var w = WorldVerts();
            var tri = sharedMesh ? sharedMesh.triangles : null;
            if (tri == null) return false;
            Vector3 o = ray.origin, d = ray.direction;
            for (int i = 0; i + 2 < tri.Length; i += 3)
            {
                Vector3 a = w[tri[i]], e1 = w[tri[i + 1]] - a, e2 = w[tri[i + 2]] - a, p = Vector3.Cross(d, e2);
                float det = Vector3.Dot(e1, p);
                // The absolute determinant lets a triangle be hit from either side. Unity skips
                // back faces of a mesh collider unless Physics.queriesHitBackfaces is turned on,
                // which it is not by default.
                if (Math.Abs(det) < 1e-12f) continue;
                Vector3 s = o - a;
                float u = Vector3.Dot(s, p) / det;
                if (u < 0 || u > 1) continue;
                Vector3 q = Vector3.Cross(s, e1);
                float vv = Vector3.Dot(d, q) / det;
                if (vv < 0 || u + vv > 1) continue;
                float t = Vector3.Dot(e2, q) / det;
                if (t >= 0 && t <= max && t < dist) { dist = t; normal = Vector3.Cross(e1, e2).normalized; }
            }
            return dist <= max;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~IgnoreRaycastLayer, AllLayers = ~0;
        public static bool queriesHitTriggers = true;

        // colliders spanning more than BigSpan cells on an axis are kept in one list tested by every ray
        const float BigSpan = 6;
        static readonly Dictionary<long, List<Collider>> grid = new Dictionary<long, List<Collider>>();
        static readonly List<Collider> bigs = new List<Collider>(), dirty = new List<Collider>(), all = new List<Collider>();
        static int stamp, minX = int.MaxValue, minY, minZ, maxX, maxY, maxZ;

        internal static void Reset()
        {
            grid.Clear(); bigs.Clear(); dirty.Clear(); all.Clear();
            minX = int.MaxValue; queriesHitTriggers = true;
        }
        internal static void Add(Collider c) { all.Add(c); Mark(c); }
        static void Mark(Collider c) { if (!c.dirty) { c.dirty = true; dirty.Add(c); } }
        internal static void Moved(Transform t)
        {
            if (all.Count == 0) return;
            foreach (var c in t.go.comps) if (c is Collider col) Mark(col);
            foreach (var k in t.kids) Moved(k);
        }
        /// <summary>Drops destroyed colliders from the index (after objects were destroyed).</summary>
        internal static void Compact()
        {
            if (all.Count == 0) return;
            var dead = all.FindAll(c => c.destroyed);
            if (dead.Count == 0) return;
            all.RemoveAll(c => c.destroyed);
            if (dead.Count < 2048) { foreach (var c in dead) Unindex(c); return; }
            grid.Clear(); bigs.Clear(); dirty.Clear();
            minX = int.MaxValue;
            foreach (var c in all) { c.cells.Clear(); c.big = false; c.dirty = false; Mark(c); }
        }
        static long Key(int x, int y, int z) => ((long)(x & 0x1FFFFF) << 42) | ((long)(y & 0x1FFFFF) << 21) | (long)(z & 0x1FFFFF);
        // cells are unit cubes centred on integer points; boxes are indexed shrunk by Shrink so a unit cube fills one cell
        const float Offset = 0.5f, Shrink = 1e-4f;
        static int CellOf(float v) => (int)MathF.Floor(v + Offset);
        static void Unindex(Collider c)
        {
            if (c.big) bigs.Remove(c);
            foreach (var k in c.cells) if (grid.TryGetValue(k, out var l)) l.Remove(c);
            c.cells.Clear(); c.big = false;
        }
        static void Refresh()
        {
            if (dirty.Count == 0) return;
            foreach (var c in dirty)
            {
                c.dirty = false;
                Unindex(c);
                if (c.destroyed || c.go is null) continue;
                Bounds b;
                try { b = c.WorldBounds(); } catch (Exception) { continue; }
                Vector3 mn = b.min, mx = b.max;
                c.wmin = mn; c.wmax = mx;
                c.aligned = c is BoxCollider && Math.Abs(c.transform.rotation.w) > 1 - 1e-7f;
                if (mx.x - mn.x > BigSpan || mx.y - mn.y > BigSpan || mx.z - mn.z > BigSpan) { c.big = true; bigs.Add(c); continue; }
                int x0 = CellOf(mn.x + Shrink), y0 = CellOf(mn.y + Shrink), z0 = CellOf(mn.z + Shrink);
                int x1 = Math.Max(x0, CellOf(mx.x - Shrink)), y1 = Math.Max(y0, CellOf(mx.y - Shrink)), z1 = Math.Max(z0, CellOf(mx.z - Shrink));
                if (minX == int.MaxValue) { minX = x0; minY = y0; minZ = z0; maxX = x1; maxY = y1; maxZ = z1; }
                minX = Math.Min(minX, x0); minY = Math.Min(minY, y0); minZ = Math.Min(minZ, z0);
                maxX = Math.Max(maxX, x1); maxY = Math.Max(maxY, y1); maxZ = Math.Max(maxZ, z1);
                for (int x = x0; x <= x1; x++)
                    for (int y = y0; y <= y1; y++)
                        for (int z = z0; z <= z1; z++)
                        {
                            long k = Key(x, y, z);
                            if (!grid.TryGetValue(k, out var l)) grid[k] = l = new List<Collider>();
                            l.Add(c);
                            c.cells.Add(k);
                        }
            }
            dirty.Clear();
        }
        static bool Usable(Collider c, int mask, QueryTriggerInteraction q) =>
            ((1 << c.go.layer) & mask) != 0 && !c.destroyed && c.enabled
            && !(c.isTrigger && (q == QueryTriggerInteraction.Ignore || (q == QueryTriggerInteraction.UseGlobal && !queriesHitTriggers)))
            && Runtime.Visible(c.go);

        // the query in progress
        static Ray qRay;
        static int qMask;
        static QueryTriggerInteraction qTrig;
        static Collider qBest;
        static float qDist;
        static Vector3 qNormal;
        static void Test(Collider c)
        {
            if (c.stamp == stamp) return;
            c.stamp = stamp;
            if (!Usable(c, qMask, qTrig)) return;
            if (c.Hit(qRay, qDist, out var d, out var n) && (qBest is null || d < qDist)) { qBest = c; qDist = d; qNormal = n; }
        }
        static void TestCell(int x, int y, int z)
        {
            if (grid.TryGetValue(Key(x, y, z), out var l))
                for (int j = 0; j < l.Count; j++) Test(l[j]);
        }

        /// <summary>
        /// Only the Ray overload exists. Unity also offers overloads taking an origin and a
        /// direction, and ones without hit info.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            Refresh();
            stamp++;
            qRay = ray; qMask = layerMask; qTrig = queryTriggerInteraction; qBest = null; qDist = maxDistance; qNormal = default;
            for (int i = 0; i < bigs.Count; i++) Test(bigs[i]);
            Vector3 o = ray.origin, dir = ray.direction;
            if (minX != int.MaxValue && dir.sqrMagnitude > 0)
            {
                // cells touching the origin (it may lie on a face), then the cells along the ray in order
                const float E = 2 * Shrink;
                for (int x = CellOf(o.x - E); x <= CellOf(o.x + E); x++)
                    for (int y = CellOf(o.y - E); y <= CellOf(o.y + E); y++)
                        for (int z = CellOf(o.z - E); z <= CellOf(o.z + E); z++) TestCell(x, y, z);
                float t0 = 0, t1 = maxDistance;
                Vector3 lo = new Vector3(minX - Offset, minY - Offset, minZ - Offset), hi = new Vector3(maxX + 1 - Offset, maxY + 1 - Offset, maxZ + 1 - Offset);
                for (int i = 0; i < 3 && t0 <= t1; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-12f) { if (o[i] < lo[i] || o[i] > hi[i]) t1 = -1; continue; }
                    float a = (lo[i] - o[i]) / dir[i], b = (hi[i] - o[i]) / dir[i];
                    if (a > b) (a, b) = (b, a);
                    t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
                }
                if (t0 <= t1)
                {
                    Vector3 p = ray.GetPoint(t0), cell = default, step = default, tMax = default, tDelta = default;
                    for (int i = 0; i < 3; i++)
                    {
                        cell[i] = CellOf(p[i]);
                        float edge = cell[i] - Offset;
                        if (dir[i] > 0) { step[i] = 1; tMax[i] = t0 + (edge + 1 - p[i]) / dir[i]; tDelta[i] = 1 / dir[i]; }
                        else if (dir[i] < 0) { step[i] = -1; tMax[i] = t0 + (edge - p[i]) / dir[i]; tDelta[i] = -1 / dir[i]; }
                        else { tMax[i] = float.PositiveInfinity; tDelta[i] = float.PositiveInfinity; }
                    }
                    float tCell = t0;
                    for (int guard = 0; guard < 1000000; guard++)
                    {
                        if (qBest is not null && qDist < tCell) break;
                        TestCell((int)cell.x, (int)cell.y, (int)cell.z);
                        int ax = tMax.x < tMax.y ? (tMax.x < tMax.z ? 0 : 2) : (tMax.y < tMax.z ? 1 : 2);
                        if (tMax[ax] > t1) break;
                        tCell = tMax[ax];
                        cell[ax] += step[ax];
                        tMax[ax] += tDelta[ax];
                    }
                }
            }
            var best = qBest;
            qBest = null;
            if (best is null) return false;
            hitInfo = new RaycastHit { collider = best, distance = qDist, point = ray.GetPoint(qDist), normal = qNormal };
            return true;
        }

        /// <summary>The active collider holding the point (the one whose centre is nearest), for the host's 'click at'.</summary>
        internal static Collider ColliderAt(Vector3 p)
        {
            Refresh();
            Collider best = null;
            float bestD = float.MaxValue;
            var list = new List<Collider>(bigs);
            for (int x = CellOf(p.x - Shrink); x <= CellOf(p.x + Shrink); x++)
                for (int y = CellOf(p.y - Shrink); y <= CellOf(p.y + Shrink); y++)
                    for (int z = CellOf(p.z - Shrink); z <= CellOf(p.z + Shrink); z++)
                        if (grid.TryGetValue(Key(x, y, z), out var l)) list.AddRange(l);
            foreach (var c in list)
            {
                if (!Usable(c, AllLayers, QueryTriggerInteraction.Collide) || !c.Holds(p)) continue;
                float d = ((c.wmin + c.wmax) * 0.5f - p).sqrMagnitude;
                if (d < bestD) { best = c; bestD = d; }
            }
            return best;
        }
    }
}
