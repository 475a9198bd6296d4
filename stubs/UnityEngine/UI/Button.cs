/*
 * Stand-in for the Unity engine: UnityEngine.UI.Button. Its onClick keeps the listeners that a
 * click would call (the typed `call` command stands in for a click's persistent calls).
 */
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
