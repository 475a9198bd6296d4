/*
 * Stand-in for the Unity engine: GUILayout and GUILayoutOption (immediate-mode GUI). Nothing is
 * drawn: each label drawn during a frame's OnGUI calls is recorded, and the host's `gui` command
 * prints what the last frame drew. Scroll views keep the scroll position they are given.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        /// <summary>What OnGUI drew in the frame being run, and in the last finished frame.</summary>
        internal static List<string> drawing = new List<string>();
        internal static List<string> lastFrame = new List<string>();

        internal static void Record(string text) { drawing.Add(text ?? ""); }

        public static void Label(string text, params GUILayoutOption[] options) { Record(text); }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }

        public static void EndScrollView() { }
    }
}
