/*
 * Stand-in for the Unity engine: Camera. There is no drawing: a camera keeps its orthographic size.
 */
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }
}
