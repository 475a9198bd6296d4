/*
 * Holds vertex, UV and triangle arrays sized for a width-by-height grid and builds a Unity Mesh
 * from them once filled.
 */
using UnityEngine;

public class MeshData {
	public Vector3[] vertices;
	public int[] triangles;
	public Vector2[] uvs;

	int triangleIndex;

	public MeshData(int meshWidth, int meshHeight) {
		vertices = new Vector3[meshWidth * meshHeight];
		uvs = new Vector2[meshWidth * meshHeight];
		// Six indices per quad, so a grid one sample wide or high gets an empty buffer.
		triangles = new int[(meshWidth-1) * (meshHeight-1) * 6];
	}

	public void AddTriangle(int a, int b, int c) {
		triangles [triangleIndex] = a;
		triangles [triangleIndex + 1] = b;
		triangles [triangleIndex + 2] = c;
		// Write cursor: each call fills the next three slots.
		triangleIndex += 3;
	}

	public Mesh CreateMesh() {
		Mesh mesh = new Mesh ();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = uvs;
		mesh.RecalculateNormals ();
		return mesh;
	}
}
