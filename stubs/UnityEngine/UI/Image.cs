/*
 * Stand-in for the Unity engine: UnityEngine.UI.Image, a UI picture that keeps its sprite.
 */
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
