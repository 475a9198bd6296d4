/*
 * Stand-in for the Unity engine: CanvasGroup, which fades and locks the UI under it. It keeps
 * alpha (0..1), interactable and blocksRaycasts.
 */
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        float _alpha = 1f;
        public float alpha { get { return _alpha; } set { _alpha = value < 0f ? 0f : (value > 1f ? 1f : value); } }
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
