/*
 * Shows generated map output on renderers: a texture goes onto a plane scaled to its pixel size,
 * or a mesh built from MeshData is drawn with that texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapDisplay : MonoBehaviour
{
    public Renderer textureRender;
    public MeshFilter meshFilter;
    public MeshRenderer meshRenderer;
    public void DrawTexture(Texture2D texture)
    {
        // Setting sharedMaterial changes the material for every renderer that shares it, not just
        // this one.
        textureRender.sharedMaterial.mainTexture=texture;
        textureRender.transform.localScale=new Vector3(texture.width,1,texture.height);
    }
    public void DrawMesh(MeshData meshData,Texture2D texture)
    {
        meshFilter.sharedMesh=meshData.CreateMesh();
        meshRenderer.sharedMaterial.mainTexture=texture;
    }
    public void DrawCube(GameObject CubePre)
    {
    }
}
