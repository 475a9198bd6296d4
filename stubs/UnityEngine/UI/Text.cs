/*
 * Stand-in for the Unity engine: UnityEngine.UI.Text, a UI label. It keeps its text (null is
 * kept as ""); the host's `show` command prints it.
 */
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        string _text = "";
        public string text { get { return _text; } set { _text = value ?? ""; } }
    }
}
