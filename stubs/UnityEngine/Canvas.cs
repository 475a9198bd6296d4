/*
 * Stand-in for the Unity engine: Canvas, the root that UI elements sit under. Nothing is drawn.
 */
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
