/*
 * Stand-in for the Unity engine: UnityEngine.UI.Graphic, the base of the visible UI elements.
 * Nothing is drawn: a graphic keeps its colour and whether raycasts may hit it.
 */
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }
}
