/*
 * Stand-in for the Unity engine: UnityEngine.UI.Dropdown. It keeps its options list (scripts and
 * the start program add to it directly) and the chosen index; captionText is the Text that shows
 * the chosen option's text, refreshed whenever value is set, at Start and by RefreshShownValue
 * (made as a child named "Label" when none is given). A new value calls the onValueChanged listeners.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> _options = new List<OptionData>();
        Text _captionText;
        int _value;
        public DropdownEvent onValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return _options; }
            set { _options = value ?? new List<OptionData>(); RefreshShownValue(); }
        }

        /// <summary>The Text showing the chosen option; a child "Label" is made when none was given.</summary>
        public Text captionText
        {
            get
            {
                if (_captionText == null)
                {
                    GameObject label = new GameObject("Label");
                    label.transform.SetParent(transform, false);
                    _captionText = label.AddComponent<Text>();
                    ShowCaption();
                }
                return _captionText;
            }
            set { _captionText = value; }
        }

        /// <summary>The chosen option's index, kept within the options; setting it refreshes the caption.</summary>
        public int value
        {
            get { return _value; }
            set
            {
                int v = value;
                if (v >= _options.Count) v = _options.Count - 1;
                if (v < 0) v = 0;
                bool changed = v != _value;
                _value = v;
                RefreshShownValue();
                if (changed) onValueChanged.Invoke(v);
            }
        }

        public void RefreshShownValue() { captionText.text = ShownText(); }

        void ShowCaption() { if (_captionText != null) _captionText.text = ShownText(); }

        string ShownText() { return _value >= 0 && _value < _options.Count ? _options[_value].text ?? "" : ""; }

        void Start() { RefreshShownValue(); }
    }
}
