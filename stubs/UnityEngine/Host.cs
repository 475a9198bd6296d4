/*
 * Stand-in for the Unity engine (not Unity API): the host's part. It keeps the scene builders that
 * the start program registers by name, the prefabs and resources outside every scene, runs the
 * frame loop and reads the typed commands (click, call, type, pick, toggle, slide, stick, mouse,
 * wait, show, gui) from standard input, one a line, a frame after each.
 */
using System;
using System.IO;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>Registers the builder that creates a scene's objects when LoadScene(name) runs.</summary>
        public static void RegisterScene(string name, Action build) { throw new NotImplementedException(); }

        /// <summary>A new GameObject outside every scene (Find never sees it; Instantiate clones it
        /// into the active scene); objects parented under it belong to the prefab too.</summary>
        public static GameObject Prefab(string name) { throw new NotImplementedException(); }

        /// <summary>What Resources.Load(path) returns; a path never added loads null.</summary>
        public static void AddResource(string path, Object asset) { throw new NotImplementedException(); }

        /// <summary>Axes that the 'stick' command sets; VariableJoystick reports them.</summary>
        public static Vector2 Stick;

        /// <summary>Where Debug.Log, show and gui print.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>Runs one frame.</summary>
        public static void Frame() { throw new NotImplementedException(); }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Wait(float seconds) { throw new NotImplementedException(); }

        /// <summary>Runs one typed command, then one frame.</summary>
        public static void Execute(string line) { throw new NotImplementedException(); }

        /// <summary>Loads the first scene, then runs each line of input as a typed command.</summary>
        public static void Run(string firstScene, TextReader input) { throw new NotImplementedException(); }

        /// <summary>Forgets every object, scene, resource, timer and invoke (between tests).</summary>
        public static void Reset() { throw new NotImplementedException(); }
    }
}
