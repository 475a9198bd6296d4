/*
 * Stand-in for the Unity engine: UnityEngine.UI.Selectable, the base of the UI controls; it keeps
 * whether the control is interactable.
 */
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }
}
