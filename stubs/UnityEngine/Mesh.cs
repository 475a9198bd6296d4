/*
 * Stand-in for the Unity engine: Mesh and CombineInstance. A Mesh keeps its vertices, normals, uv
 * and one triangle list per submesh; RecalculateNormals computes area-weighted vertex normals, and
 * CombineMeshes concatenates meshes moved by their matrices (one submesh each unless merged); a
 * mesh in the default 16-bit indexFormat holds at most 65535 vertices, so a larger combine fails.
 * Arrays are copied when assigned; the getters hand out the kept arrays (read them, don't change them).
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
        public Matrix4x4 transform;
    }

    public class Mesh : Object
    {
        Vector3[] _vertices = new Vector3[0];
        Vector3[] _normals = new Vector3[0];
        Vector2[] _uv = new Vector2[0];
        List<int[]> _subMeshes = new List<int[]> { new int[0] };

        /// <summary>The MeshFilter that owns this mesh as its own instance (MeshFilter.mesh).</summary>
        internal object owner;

        public Mesh() { name = ""; }

        public Rendering.IndexFormat indexFormat { get; set; } = Rendering.IndexFormat.UInt16;

        public Vector3[] vertices
        {
            get { return _vertices; }
            set { _vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public int vertexCount { get { return _vertices.Length; } }

        public Vector2[] uv
        {
            get { return _uv; }
            set { _uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        /// <summary>Every submesh's triangles in one list; setting it leaves one submesh.</summary>
        public int[] triangles
        {
            get
            {
                if (_subMeshes.Count == 1) return _subMeshes[0];
                List<int> all = new List<int>();
                foreach (int[] s in _subMeshes) all.AddRange(s);
                return all.ToArray();
            }
            set
            {
                int[] t = value == null ? new int[0] : (int[])value.Clone();
                CheckIndices(t);
                _subMeshes = new List<int[]> { t };
            }
        }

        void CheckIndices(int[] t)
        {
            if (t.Length % 3 != 0) throw new ArgumentException("Mesh triangles: the index count must be a multiple of 3");
            foreach (int i in t)
                if (i < 0 || i >= _vertices.Length)
                    throw new ArgumentException("Mesh triangles: index " + i + " is out of the " + _vertices.Length + " vertices");
        }

        /// <summary>Each vertex's normal is the normalised sum of the (area-weighted) normals of the
        /// triangles that use it.</summary>
        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[_vertices.Length];
            foreach (int[] tris in _subMeshes)
            {
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                    Vector3 face = Vector3.Cross(_vertices[b] - _vertices[a], _vertices[c] - _vertices[a]);
                    n[a] += face; n[b] += face; n[c] += face;
                }
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            _normals = n;
        }

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }

        /// <summary>Replaces this mesh by the given meshes (entries without a mesh are skipped),
        /// each moved by its matrix when useMatrices; one submesh per entry unless mergeSubMeshes.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> verts = new List<Vector3>();
            List<Vector3> norms = new List<Vector3>();
            List<Vector2> uvs = new List<Vector2>();
            List<int[]> subs = new List<int[]>();
            bool anyNormals = false, anyUv = false;
            foreach (CombineInstance ci in combine ?? new CombineInstance[0])
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                anyNormals |= m._normals.Length > 0;
                anyUv |= m._uv.Length > 0;
            }
            foreach (CombineInstance ci in combine ?? new CombineInstance[0])
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                int baseIndex = verts.Count;
                Vector3[] mv = m._vertices;
                for (int i = 0; i < mv.Length; i++)
                {
                    verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(mv[i]) : mv[i]);
                    if (anyNormals)
                    {
                        Vector3 nn = i < m._normals.Length ? m._normals[i] : Vector3.zero;
                        norms.Add(useMatrices ? ci.transform.MultiplyVector(nn).normalized : nn);
                    }
                    if (anyUv) uvs.Add(i < m._uv.Length ? m._uv[i] : Vector2.zero);
                }
                int index = ci.subMeshIndex >= 0 && ci.subMeshIndex < m._subMeshes.Count ? ci.subMeshIndex : 0;
                int[] src = m._subMeshes[index];
                int[] t = new int[src.Length];
                for (int i = 0; i < src.Length; i++) t[i] = src[i] + baseIndex;
                subs.Add(t);
            }
            if (mergeSubMeshes || subs.Count == 0)
            {
                List<int> all = new List<int>();
                foreach (int[] s in subs) all.AddRange(s);
                subs = new List<int[]> { all.ToArray() };
            }
            if (indexFormat == Rendering.IndexFormat.UInt16 && verts.Count > 65535)
            {
                Debug.LogError("Mesh.CombineMeshes: " + verts.Count + " vertices need the 32-bit index format");
                return;
            }
            _vertices = verts.ToArray();
            _normals = norms.ToArray();
            _uv = uvs.ToArray();
            _subMeshes = subs;
        }

        /// <summary>A copy with its own arrays (what MeshFilter.mesh hands out for a shared mesh).</summary>
        internal Mesh Copy()
        {
            Mesh m = new Mesh();
            m.name = name;
            m._vertices = (Vector3[])_vertices.Clone();
            m._normals = (Vector3[])_normals.Clone();
            m._uv = (Vector2[])_uv.Clone();
            m._subMeshes = new List<int[]>();
            foreach (int[] s in _subMeshes) m._subMeshes.Add((int[])s.Clone());
            return m;
        }
    }
}
