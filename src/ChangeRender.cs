/*
 * Switches a Standard shader material between its rendering modes from a script, making the same
 * changes the material Inspector makes: the RenderType tag, source and destination blend factors,
 * depth writing, the alpha keywords and the render queue. Fade blends by alpha, so a colour's alpha
 * shows.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ChangeRender
{
    public enum RenderingMode
    {
        Opaque,//不透明
        Cutout,//镂空
        Fade,//渐隐（按alpha混合）
        Transparent,//透明（预乘alpha）
    }

    public static void SetMaterialRenderingMode(Material material, RenderingMode renderingMode)
    {
        switch (renderingMode)
        {
            case RenderingMode.Opaque://-1：使用着色器自带的队列
                Set(material, "", BlendMode.One, BlendMode.Zero, 1, null, -1);
                break;
            case RenderingMode.Cutout:
                Set(material, "TransparentCutout", BlendMode.One, BlendMode.Zero, 1, "_ALPHATEST_ON", (int)RenderQueue.AlphaTest);
                break;
            case RenderingMode.Fade:
                Set(material, "Transparent", BlendMode.SrcAlpha, BlendMode.OneMinusSrcAlpha, 0, "_ALPHABLEND_ON", (int)RenderQueue.Transparent);
                break;
            case RenderingMode.Transparent:
                Set(material, "Transparent", BlendMode.One, BlendMode.OneMinusSrcAlpha, 0, "_ALPHAPREMULTIPLY_ON", (int)RenderQueue.Transparent);
                break;
        }
    }

    //alphaKeyword 为三个 alpha 关键字中开启的那一个（null 表示全部关闭）
    static void Set(Material material, string renderType, BlendMode src, BlendMode dst, int zWrite, string alphaKeyword, int queue)
    {
        material.SetOverrideTag("RenderType", renderType);
        material.SetInt("_SrcBlend", (int)src);
        material.SetInt("_DstBlend", (int)dst);
        material.SetInt("_ZWrite", zWrite);
        foreach (string keyword in new[] { "_ALPHATEST_ON", "_ALPHABLEND_ON", "_ALPHAPREMULTIPLY_ON" })
        {
            if (keyword == alphaKeyword) material.EnableKeyword(keyword);
            else material.DisableKeyword(keyword);
        }
        material.renderQueue = queue;
    }
}
