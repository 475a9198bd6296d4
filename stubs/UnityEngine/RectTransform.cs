/*
 * Stand-in for the Unity engine: RectTransform, the Transform of a UI element. It keeps the
 * rectangle's size; nothing is laid out.
 */
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
