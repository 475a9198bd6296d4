/*
 * Turns a 2D height map into grid mesh data centred on the origin, one vertex per sample, filled
 * into a MeshData.
 */
using UnityEngine;

public class MeshGenerator {

	public static MeshData GenerateTerrainMesh(float[,] heightMap) {
		int width = heightMap.GetLength (0);
		int height = heightMap.GetLength (1);
		// Centring offsets: for width 5, topLeftX is -2, so x runs from -2 to 2, while z falls as
		// y rises.
		float topLeftX = (width - 1) / -2f;
		float topLeftZ = (height - 1) / 2f;

		MeshData meshData = new MeshData (width, height);
		int vertexIndex = 0;

		for (int y = 0; y < height; y++) {
			for (int x = 0; x < width; x++) {
				meshData.vertices[vertexIndex] = new Vector3(topLeftX + x,heightMap[x,y],topLeftZ - y);
				meshData.uvs[vertexIndex] = new Vector2(x / (float)width, y / (float)height);

				if (x < width - 1 && y < height - 1) {
					// Only cells with a right and lower neighbour get their two triangles,
					// matching the (width-1)*(height-1)*6 index buffer in MeshData.
					meshData.AddTriangle(vertexIndex,vertexIndex+width+1,vertexIndex+width);
					meshData.AddTriangle(vertexIndex+width+1,vertexIndex,vertexIndex+1);
				}

				vertexIndex++;
			}
		}

		return meshData;
	}	
}
