/*
 * Builds a block terrain from a height map. Every grid cell gets a base cube at ground level, and
 * higher cells get up to three more cubes stacked on it, each one scale step up. Cells are 10
 * units apart on x and z.
 */
using UnityEngine;

public class CubeGenerator : MonoBehaviour
{

    GameObject mapgenerator;

    public void GenerateCube(float[,] heightMap)
    {
        int width = heightMap.GetLength(0);
        int height = heightMap.GetLength(1);
        int scale = 10;
        for (int j = 0; j < height; j++)
        {
            for (int i = 0; i < width; i++)
            {
                GameObject cube1 = GameObject.Find("CubePre");
                GameObject father1 = gameObject;

                Destroy(GameObject.Find("CubePre"), 0.5f);

                Instantiate(cube1, new Vector3(i * scale, 0, j * scale), Quaternion.identity, cube1.transform.parent = father1.transform);
                // The layer thresholds are strict. A value of 0.6 passes 0.2 and 0.5 but not 0.8,
                // so that cell gets cubes at y 0, 10 and 20, while a value of exactly 0.2 gets
                // only the base cube.
                if (heightMap[i, j] > 0.2)
                    Instantiate(cube1, new Vector3(i * scale, scale, j * scale), Quaternion.identity, cube1.transform.parent = father1.transform);

                if (heightMap[i, j] > 0.5)
                    Instantiate(cube1, new Vector3(i * scale, 2 * scale, j * scale), Quaternion.identity, cube1.transform.parent = father1.transform);

                if (heightMap[i, j] > 0.8)
                    Instantiate(cube1, new Vector3(i * scale, 3 * scale, j * scale), Quaternion.identity, cube1.transform.parent = father1.transform);
            }
        }
    }

    void Start()
    {
    }

}
