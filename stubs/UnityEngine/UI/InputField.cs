/*
 * Stand-in for the Unity engine: UnityEngine.UI.InputField. It keeps its text (null is kept as
 * ""); a new text calls the onValueChanged listeners, and the host's `type` command then ends the
 * edit (onEndEdit).
 */
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        string _text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();

        public string text
        {
            get { return _text; }
            set { string v = value ?? ""; if (v == _text) return; _text = v; onValueChanged.Invoke(v); }
        }
    }
}
