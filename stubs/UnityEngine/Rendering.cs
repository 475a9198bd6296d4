/*
 * Stand-in for the Unity engine: the UnityEngine.Rendering enums that the scripts and ChangeRender
 * pass to materials, with Unity's documented values.
 */
namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        Zero = 0, One = 1, SrcAlpha = 5, OneMinusSrcAlpha = 10
    }

    public enum RenderQueue
    {
        AlphaTest = 2450, Transparent = 3000
    }

    public enum IndexFormat { UInt16 = 0, UInt32 = 1 }
}
