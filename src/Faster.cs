/*
 * Merges the meshes of this object and its children into one mesh on this object's own MeshFilter
 * and turns off the source renderers. Each source transform is rebased into this object's local
 * space, so the combined mesh lines up when drawn under this transform.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class Faster : MonoBehaviour
{
    void Start()
    {
		// Find all static meshes in the child of this object.
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();

		// Combine each static mesh.
		CombineInstance[] combiners= new CombineInstance[filters.Length];

		// Collection for the entire set of materials from meshes found on this GameObject and its children.
		Material [] materials= new Material[filters.Length];

        // Rebase on this object
		Matrix4x4 ToLocal = transform.worldToLocalMatrix;

		
		int n = 0;
		for (int i = 0; i < filters.Length; ++i)
		{
			MeshFilter filter = filters [i];
            MeshRenderer render =filters[i].GetComponent<MeshRenderer>();

            if (render == null || filter.sharedMesh == null)
                continue;

            combiners[n].mesh = filter.sharedMesh;
			combiners[n].transform = ToLocal * filter.transform.localToWorldMatrix;

			// Disable the original mesh renderer.
			render.enabled = false;

			materials [n++] = render.sharedMaterial;
		}
		System.Array.Resize(ref combiners, n);
		System.Array.Resize(ref materials, n);


        
        // Create the combined mesh on this object's own filter.
        MeshFilter combinedFilter= GetComponent<MeshFilter>();
		Mesh mesh = new Mesh ();
		mesh.name = "Combined";
		combinedFilter.mesh=mesh;
		// With mergeSubMeshes false, each combine entry becomes its own submesh, so submesh i uses
		// materials[i]; sources without a renderer or a mesh have no entry. Only the first material
		// of each source is kept.
		mesh.CombineMeshes (combiners,false);

		// We enable the new mesh at last.
		MeshRenderer combinedRender = GetComponent<MeshRenderer> ();
		combinedRender.sharedMaterials = materials;
		combinedRender.enabled = true;

		// Update collider if exist any collider.
		MeshCollider coll = GetComponent<MeshCollider> ();
        if (coll != null)
        {
            coll.sharedMesh = mesh;
        }
    }

}
