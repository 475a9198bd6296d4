/*
 * Stand-in for the Unity engine (not Unity API): the host's UI commands and the OnGUI record.
 *   type NAME TEXT      the InputField on NAME or under it gets TEXT (then its edit ends)
 *   pick NAME OPTION    the Dropdown's value becomes the index of the option with that text
 *   toggle NAME on/off  a Toggle's isOn
 *   slide NAME V        a Slider's value
 *   show NAME           prints the text of each Text on NAME and under it
 *   gui                 prints what OnGUI drew last frame
 * NAME is found as GameObject.Find finds it (active objects, name or path) and may hold spaces:
 * the longest leading words that name an active object are taken as NAME.
 */
using System;
using System.Globalization;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>Whether the pointer is over UI: GraphicRaycaster.Raycast then reports a hit.</summary>
        public static bool PointerOverUI;

        static partial void BeginGUI()
        {
            GUILayout.drawing = new System.Collections.Generic.List<string>();
        }

        static partial void EndGUI()
        {
            GUILayout.lastFrame = GUILayout.drawing;
            GUILayout.drawing = new System.Collections.Generic.List<string>();
        }

        static partial void ExecuteUI(string verb, string rest, ref bool handled)
        {
            rest = (rest ?? "").Trim();
            switch (verb)
            {
                case "type": handled = true; TypeCommand(rest); break;
                case "pick": handled = true; PickCommand(rest); break;
                case "toggle": handled = true; ToggleCommand(rest); break;
                case "slide": handled = true; SlideCommand(rest); break;
                case "show": handled = true; ShowCommand(rest); break;
                case "gui": handled = true; GuiCommand(); break;
            }
        }

        /// <summary>Splits "NAME ARG": the longest leading words naming an active object are NAME
        /// (if none does, the first word); with no argument the whole line may be NAME.</summary>
        static GameObject FindTarget(string rest, out string name, out string arg)
        {
            string[] words = rest.Split(' ');
            for (int k = words.Length - 1; k >= 1; k--)
            {
                string n = string.Join(" ", words, 0, k);
                GameObject go = GameObject.Find(n);
                if (go != null)
                {
                    name = n;
                    arg = string.Join(" ", words, k, words.Length - k);
                    return go;
                }
            }
            GameObject whole = rest.Length > 0 ? GameObject.Find(rest) : null;
            if (whole != null) { name = rest; arg = ""; return whole; }
            name = words[0];
            arg = string.Join(" ", words, 1, words.Length - 1);
            return null;
        }

        static T FindUI<T>(string verb, string rest, out string arg) where T : Component
        {
            string name;
            GameObject go = FindTarget(rest, out name, out arg);
            if (go == null) { Out.WriteLine(verb + ": no active object '" + name + "'"); return null; }
            T c = go.GetComponentInChildren<T>();
            if (c == null) Out.WriteLine(verb + ": no " + typeof(T).Name + " on '" + name + "' or under it");
            return c;
        }

        static void TypeCommand(string rest)
        {
            string text;
            InputField field = FindUI<InputField>("type", rest, out text);
            if (field == null) return;
            field.text = text;
            field.onEndEdit.Invoke(field.text);
        }

        static void PickCommand(string rest)
        {
            string option;
            Dropdown dropdown = FindUI<Dropdown>("pick", rest, out option);
            if (dropdown == null) return;
            int index = dropdown.options.FindIndex(o => o != null && o.text == option);
            if (index < 0) { Out.WriteLine("pick: no option '" + option + "' in '" + dropdown.gameObject.name + "'"); return; }
            dropdown.value = index;
        }

        static void ToggleCommand(string rest)
        {
            string state;
            Toggle toggle = FindUI<Toggle>("toggle", rest, out state);
            if (toggle == null) return;
            switch (state.Trim().ToLowerInvariant())
            {
                case "on": case "true": case "1": toggle.isOn = true; break;
                case "off": case "false": case "0": toggle.isOn = false; break;
                default: Out.WriteLine("toggle: say on or off, not " + state); break;
            }
        }

        static void SlideCommand(string rest)
        {
            string v;
            Slider slider = FindUI<Slider>("slide", rest, out v);
            if (slider == null) return;
            float f;
            if (!float.TryParse(v.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
            {
                Out.WriteLine("slide: not a number: " + v);
                return;
            }
            slider.value = f;
        }

        static void ShowCommand(string name)
        {
            GameObject go = name.Length > 0 ? GameObject.Find(name) : null;
            if (go == null) { Out.WriteLine("show: no active object '" + name + "'"); return; }
            Text[] texts = go.GetComponentsInChildren<Text>();
            if (texts.Length == 0) Out.WriteLine("show: no Text on '" + name + "' or under it");
            foreach (Text t in texts) WriteBlock(t.text);
        }

        static void GuiCommand()
        {
            foreach (string s in GUILayout.lastFrame) WriteBlock(s);
        }

        /// <summary>Prints the text, ending with one line break.</summary>
        static void WriteBlock(string s)
        {
            Out.Write(s);
            if (!s.EndsWith("\n")) Out.WriteLine();
        }
    }
}
