/*
 * Stand-in for the Unity engine: Sprite, a named image asset with no pixels.
 */
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
