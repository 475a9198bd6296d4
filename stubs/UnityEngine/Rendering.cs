/*
 * Stand-in for the Unity engine: the UnityEngine.Rendering enums that the scripts and ChangeRender
 * pass to materials, with Unity's documented values.
 */
namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5,
        OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10
    }

    public enum CompareFunction
    {
        Disabled = 0, Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6,
        GreaterEqual = 7, Always = 8
    }

    public enum RenderQueue
    {
        Background = 1000, Geometry = 2000, AlphaTest = 2450, GeometryLast = 2500, Transparent = 3000, Overlay = 4000
    }

    public enum IndexFormat { UInt16 = 0, UInt32 = 1 }
}
