/*
 * Stand-in for the Unity engine: UnityEngine.UI.Graphic, the base of the visible UI elements.
 * Nothing is drawn.
 */
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour { }
}
