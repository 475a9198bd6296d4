/*
 * Turns colour arrays and 2D height maps into Unity textures. TextureFromHeightMap maps each
 * height to a grey between black and white and lays the greys out row by row. It then hands the
 * array to TextureFromColourMap, which builds a point-filtered, clamped texture.
 */
using UnityEngine;

public class TextureGenerator
{
    //依照颜色映射贴图
    public static Texture2D TextureFromColourMap(Color[] colourMap,int width,int height)
    {
        Texture2D texture=new Texture2D(width, height);//生成贴图
        texture.filterMode=FilterMode.Point;//设置贴图的过滤模式为“点”
        texture.wrapMode=TextureWrapMode.Clamp;//设置贴图的环绕模式为“钳制”
        // SetPixels needs exactly width*height colours in row order, which is what
        // TextureFromHeightMap produces.
        texture.SetPixels(colourMap);//按照颜色映射表的内容给贴图上色
        texture.Apply();//应用贴图
        return texture;//返回贴图
    }

    //依照贴图数值映射贴图颜色
    public static Texture2D TextureFromHeightMap(float[,] heightMap)
    {
        int width = heightMap.GetLength(0);//从映射表中获取其宽度
        int height = heightMap.GetLength(1);//从映射表中获取其高度

        Color[] colourMap = new Color[width * height];//根据贴图映射颜色
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                // The array is row-major, with x as the column and y as the row; in a 4-wide map,
                // (1,2) lands at index 9. Lerp clamps its factor, so heights outside 0..1 give
                // pure black or pure white.
                colourMap[y * width + x] = Color.Lerp(Color.black, Color.white, heightMap[x,y]);//通过线性插值算法设置颜色
            }
        }

        return TextureFromColourMap(colourMap, width, height);//返回根据已经生成的颜色映射表给贴图上色后贴图
    }
} 
