/*
 * Turns the seed into the surface's height maps. GenerateMap takes the seed that TranslateSeed
 * stored on InputSeed, fills the static noise map (heights 0 to 1, mapWidth by mapHeight, 100 by
 * 100 for the 100 chunks CreateMap builds) with Noise.GenerateNoiseMap, and fills noise_mine the
 * same way from the next seed, so minerals don't follow the hills. It also seeds Random, so
 * CreateMap.CreatenewMap's plants come out the same for the same seed. Then the draw mode shows
 * the map: the height map or the colour map of the regions as a texture, the terrain mesh, or the
 * block terrain of CubeGenerator.
 */
using UnityEngine;

public class MapGenerator : MonoBehaviour
{
    public enum DrawMode { NoiseMap, ColourMap, Mesh, Cube };
    public DrawMode drawMode = DrawMode.NoiseMap;//预览方式

    public int mapWidth = 100;
    public int mapHeight = 100;
    public float noiseScale = 25f;
    public int octaves = 4;
    public float persistance = 0.5f;
    public float lacunarity = 2f;
    public int seed;
    public Vector2 offset;

    //颜色映射的地形分段，高度从低到高，与 CreateMap 的分层一致
    public TerrainType[] regions = new TerrainType[]
    {
        new TerrainType { name = "水", height = 0.3f, colour = new Color(0.2f, 0.4f, 0.8f) },
        new TerrainType { name = "陆地", height = 0.6f, colour = new Color(0.3f, 0.6f, 0.2f) },
        new TerrainType { name = "丘陵", height = 0.8f, colour = new Color(0.5f, 0.4f, 0.3f) },
        new TerrainType { name = "高地", height = 1f, colour = new Color(0.9f, 0.9f, 0.9f) },
    };

    public static float[,] noise;//地形高度图
    public static float[,] noise_mine;//矿物分布图

    //由种子生成高度图和矿物图，再按预览方式显示
    public void GenerateMap()
    {
        seed = GameObject.Find("InputSeed").GetComponent<TranslateSeed>().seed;
        Random.InitState(seed);
        noise = Noise.GenerateNoiseMap(mapWidth, mapHeight, seed, noiseScale, octaves, persistance, lacunarity, offset);
        noise_mine = Noise.GenerateNoiseMap(mapWidth, mapHeight, seed + 1, noiseScale, octaves, persistance, lacunarity, offset);
        DrawMap();
    }

    public void DrawMap()
    {
        if (drawMode == DrawMode.NoiseMap)
        {
            GetComponent<MapDisplay>().DrawTexture(TextureGenerator.TextureFromHeightMap(noise));
        }
        else if (drawMode == DrawMode.ColourMap)
        {
            GetComponent<MapDisplay>().DrawTexture(TextureGenerator.TextureFromColourMap(ColourMap(), mapWidth, mapHeight));
        }
        else if (drawMode == DrawMode.Mesh)
        {
            GetComponent<MapDisplay>().DrawMesh(MeshGenerator.GenerateTerrainMesh(noise), TextureGenerator.TextureFromColourMap(ColourMap(), mapWidth, mapHeight));
        }
        else if (drawMode == DrawMode.Cube)
        {
            GetComponent<CubeGenerator>().GenerateCube(noise);
        }
    }

    //每个点取第一个高度不低于它的分段的颜色
    Color[] ColourMap()
    {
        Color[] colourMap = new Color[mapWidth * mapHeight];
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                for (int i = 0; i < regions.Length; i++)
                {
                    if (noise[x, y] <= regions[i].height)
                    {
                        colourMap[y * mapWidth + x] = regions[i].colour;
                        break;
                    }
                }
            }
        }
        return colourMap;
    }
}
