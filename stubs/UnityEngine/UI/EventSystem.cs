/*
 * Stand-in for the Unity engine: UnityEngine.EventSystems' EventSystem, PointerEventData and
 * RaycastResult. There is no pointer input: the typed commands stand in for it. EventSystem.current
 * is the last EventSystem enabled.
 */
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) current = null; }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }

        public Vector2 position;
        public Vector2 pressPosition;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public float distance;
        public int index;
        public Vector2 screenPosition;
    }
}
