/*
 * On start, merges every child mesh that has both a MeshRenderer and a mesh into one new mesh on
 * this object. Each source keeps its own submesh and material, the source renderers are hidden,
 * and the result is also handed to a MeshCollider if there is one.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class CombineMesh : MonoBehaviour
{
    public UnityEngine.Rendering.IndexFormat indexFormat = UnityEngine.Rendering.IndexFormat.UInt32;



    void Start()
    {
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];
        Material[] materials = new Material[meshFilters.Length];
        Matrix4x4 myTransform = transform.worldToLocalMatrix;

        int n = 0;
        for (int i = 0; i < meshFilters.Length; i++)
        {
            MeshFilter meshFilter = meshFilters[i];
            MeshRenderer meshRenderer = meshFilters[i].GetComponent<MeshRenderer>();
            if (meshRenderer == null || meshFilter.sharedMesh == null)
                continue;
            combine[n].mesh = meshFilter.sharedMesh;
            // Moves each child's vertices from world space into this object's local space, so the
            // merged mesh lines up under this transform.
            combine[n].transform = myTransform * meshFilter.transform.localToWorldMatrix;

            meshRenderer.enabled = false;
            materials[n++] = meshRenderer.sharedMaterial;
        }
        // Trims both arrays to the n entries kept, so skipped children leave no empty slots.
        System.Array.Resize(ref combine, n);
        System.Array.Resize(ref materials, n);

        MeshFilter meshFilterCombine = GetComponent<MeshFilter>();
        Mesh mesh = new Mesh();

        mesh.name = "Combined";
        mesh.indexFormat = indexFormat;

        meshFilterCombine.mesh = mesh;
        // Passing false keeps one submesh per source, matching materials index by index.
        mesh.CombineMeshes(combine, false);

        MeshRenderer _renderer = GetComponent<MeshRenderer>();
        _renderer.sharedMaterials = materials;
        _renderer.enabled = true;
        MeshCollider coll = GetComponent<MeshCollider>();
        if (coll != null)
        {
            coll.sharedMesh = mesh;
        }
    }
}
