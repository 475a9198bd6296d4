/*
 * Stand-in for the Unity engine: UnityEngine.UI.GraphicRaycaster. Nothing is laid out on screen,
 * so Raycast finds nothing unless the host put the pointer over UI (Host.PointerOverUI): then it
 * reports this raycaster's object.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : MonoBehaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            if (!Host.PointerOverUI || resultAppendList == null) return;
            resultAppendList.Add(new RaycastResult
            {
                gameObject = gameObject,
                distance = 0f,
                index = resultAppendList.Count,
                screenPosition = eventData != null ? eventData.position : Vector2.zero
            });
        }
    }
}
