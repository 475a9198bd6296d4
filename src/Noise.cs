/*
 * Builds a normalized fractal Perlin height map: octaves of Mathf.PerlinNoise are summed with
 * shrinking amplitude and rising frequency, then every value is rescaled into 0 to 1. The same
 * seed, size and settings give the same map, since octave offsets come from a seeded
 * System.Random.
 */
using System;
using UnityEngine;

public static class Noise 
{
    public static float[,] GenerateNoiseMap(int mapWidth, int mapHeight,int seed, float scale, int octaves, float persistance, float lacunarity, Vector2 offset) 
    {
        float[,] noiseMap = new float[ mapWidth, mapHeight];

        System.Random prng = new System.Random(seed);
        Vector2[] octaveOffsets = new Vector2[octaves];

        for (int x = 0; x < octaves; x++)
        {
            // Large random offsets sample each octave from a different region of the noise field;
            // the caller's offset shifts all octaves together.
            float offsetX = prng.Next(-100000, 100000) + offset.x;
            float offsetY = prng.Next(-100000, 100000) + offset.y;
            octaveOffsets[x] = new Vector2(offsetX, offsetY);
        }
         
        // Keeps the division below from using zero or a negative scale.
        if (scale <= 0) 
        {
             scale = 0.0001f;
        }

        float max = float.MinValue;
        float min = float.MaxValue;

        float halfWidth = mapWidth / 2f;
        float halfHeight = mapHeight / 2f;

        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                float amplitude = 1;
                float frequency = 1;
                float noiseHeight = 0;

                for (int i = 0; i < octaves; i++)
                {
                    // Sampling relative to the map centre makes scale changes zoom about the
                    // centre rather than a corner.
                    float sampleX = (x-halfWidth ) / scale * frequency +octaveOffsets[i].x;
                    float sampleY =( y-halfHeight) / scale * frequency + octaveOffsets[i].y;

                    // Remapped from 0..1 to -1..1 so octaves can cancel as well as add.
                    float perlinValue = Mathf.PerlinNoise(sampleX, sampleY) * 2 - 1;
                    noiseHeight += perlinValue * amplitude;

                    // With persistance 0.5 and lacunarity 2, amplitudes run 1, 0.5, 0.25 and
                    // frequencies 1, 2, 4.
                    amplitude *= persistance;
                    frequency *= lacunarity;

                    noiseMap[x, y] = perlinValue;

                }

                if (noiseHeight > max)
                {
                    max = noiseHeight;
                }
                if (noiseHeight < min)
                {
                    min = noiseHeight;
                }
                noiseMap[x, y] = noiseHeight;
            }
        }

        for (int y = 0; y < mapHeight; y++)
        {
            for (int x =0; x < mapWidth; x++)
            {
                // Uses the observed min and max, so the lowest sample becomes 0 and the highest 1;
                // if every sample is equal, InverseLerp gives 0 everywhere.
                noiseMap[x, y] = Mathf.InverseLerp(min, max, noiseMap[x, y]);
            }
        }
        return noiseMap;
    }
}
