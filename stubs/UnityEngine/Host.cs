/*
 * Stand-in for the Unity engine (not Unity API): the host's part. It keeps the scene builders that
 * the start program registers by name, the prefabs and resources outside every scene, runs the
 * frame loop and reads the typed commands (click, call, type, pick, toggle, slide, stick, mouse,
 * wait, show, gui) from standard input, one a line, a frame after each.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string dataPath;

        /// <summary>Game time of one frame (Time.deltaTime at timeScale 1).</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>Set by Application.Quit; Run stops reading input.</summary>

        /// <summary>Application.persistentDataPath, a real folder (created on use): UNITY_PERSISTENT_DATA_PATH,
        /// else a folder under the user's local application data. Setting it drops the PlayerPrefs cache.</summary>
        public static string DataPath
        {
            get
            {
                if (string.IsNullOrEmpty(dataPath))
                {
                    dataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(dataPath))
                    {
                        var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        dataPath = Path.Combine(string.IsNullOrEmpty(local) ? Path.GetTempPath() : local, "UnityStandIn");
                    }
                }
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; PlayerPrefs.Reset(); }
        }

        /// <summary>Registers the builder that creates a scene's objects when LoadScene(name) runs.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>A new GameObject outside every scene (Find never sees it; Instantiate clones it
        /// into the active scene); objects parented under it belong to the prefab too.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            g.sceneData = null;
            return g;
        }

        /// <summary>What Resources.Load(path) returns; a path never added loads null.</summary>
        public static void AddResource(string path, Object asset) { Resources.assets[Resources.Norm(path)] = asset; }

        /// <summary>Axes that the 'stick' command sets; VariableJoystick reports them.</summary>
        public static Vector2 Stick;

        /// <summary>Where Debug.Log, show and gui print.</summary>
        public static TextWriter Out = Console.Out;

        static partial void BeginGUI();
        static partial void EndGUI();
        static partial void ExecuteUI(string verb, string rest, ref bool handled);

        static readonly Func<Life, MethodInfo> fixedUpdate = l => l.FixedUpdate, update = l => l.Update,
            lateUpdate = l => l.LateUpdate, onGUI = l => l.OnGUI;

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            try
            {
                SceneManager.ProcessLoads();
                Time.frameCount++;
                float dt = FrameTime * Time.timeScale;
                Time.deltaTime = dt;
                Time.now += dt;
                Runtime.RunStarts();
                for (int i = 0; i < 50 && Time.fixedDeltaTime > 0 && Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6; i++)
                {
                    Time.fixedNow += Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    Runtime.RunAll(fixedUpdate);
                }
                Time.deltaTime = dt;
                Runtime.RunAll(update);
                Runtime.RunInvokes();
                Runtime.RunAll(lateUpdate);
                BeginGUI();
                Runtime.RunAll(onGUI);
                EndGUI();
                Runtime.ProcessDestroys();
                SceneManager.ProcessLoads();
            }
            catch (Exception e) { Debug.LogException(Runtime.Unwrap(e)); }
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Wait(float seconds)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs one typed command, then one frame.</summary>
        public static void Execute(string line)
        {
            line = line?.Trim();
            if (string.IsNullOrEmpty(line) || line.StartsWith("#")) return;
            int sp = line.IndexOf(' ');
            string verb = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            try
            {
                var p = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                switch (verb)
                {
                    case "wait": Wait(F(p[0])); return;
                    case "click": Click(rest, p); break;
                    case "call": CallCommand(rest); break;
                    case "stick": Stick = new Vector2(F(p[0]), F(p[1])); break;
                    case "mouse":
                        if (rest == "down" || rest == "up") Input.held = rest == "down";
                        else Input.mousePosition = new Vector3(F(p[0]), F(p[1]), 0);
                        break;
                    default:
                        bool handled = false;
                        ExecuteUI(verb, rest, ref handled);
                        if (!handled) Out.WriteLine("unknown command: " + line);
                        break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { Out.WriteLine("bad command: " + line); }
            catch (Exception e) { Debug.LogException(Runtime.Unwrap(e)); }
            Frame();
        }

        static float F(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

        static void Click(string rest, string[] p)
        {
            GameObject g;
            if (p.Length == 4 && p[0] == "at")
            {
                var c = Physics.ColliderAt(new Vector3(F(p[1]), F(p[2]), F(p[3])));
                if (c is null) { Out.WriteLine("click: no collider at " + rest.Substring(3)); return; }
                g = c.go;
            }
            else if (!(g = GameObject.Find(rest))) { Out.WriteLine("click: no active object '" + rest + "'"); return; }
            foreach (var comp in g.comps.ToArray())
                if (comp is MonoBehaviour b && b.awoken && !b.destroyed) Runtime.Call(b, Runtime.LifeOf(b.GetType()).OnMouseDown);
        }

        static void CallCommand(string rest)
        {
            var t = rest.Split(' ');
            string missing = null;
            for (int i = 1; i < t.Length; i++)
            {
                int dot = t[i].IndexOf('.');
                if (dot <= 0 || dot == t[i].Length - 1) continue;
                string name = string.Join(" ", t, 0, i);
                var g = GameObject.Find(name);
                if (!g) { missing ??= name; continue; }
                string type = t[i].Substring(0, dot), method = t[i].Substring(dot + 1);
                string arg = i + 1 < t.Length ? string.Join(" ", t, i + 1, t.Length - i - 1) : null;
                Component comp = null;
                foreach (var c in g.comps)
                    for (var ct = c.GetType(); ct != null && comp is null; ct = ct.BaseType)
                        if (!c.destroyed && (ct.Name == type || ct.FullName == type)) comp = c;
                if (comp is null) { Out.WriteLine("call: no component " + type + " on '" + name + "'"); return; }
                MethodInfo m = null;
                foreach (var mi in comp.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                    if (mi.Name == method && mi.GetParameters().Length == (arg == null ? 0 : 1)) { m = mi; break; }
                if (m == null) { Out.WriteLine("call: no public method " + type + "." + method + (arg == null ? "()" : "(ARG)")); return; }
                object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
                try
                {
                    m.Invoke(comp, args);
                }
                catch (Exception e) { Debug.LogException(Runtime.Unwrap(e)); }
                return;
            }
            Out.WriteLine(missing != null ? "call: no active object '" + missing + "'" : "call: expected NAME Component.Method [ARG]");
        }

        static object Convert(string arg, Type pt)
        {
            var ci = CultureInfo.InvariantCulture;
            if (pt == typeof(string)) return arg;
            if (pt == typeof(int)) return int.Parse(arg, ci);
            if (pt == typeof(float)) return float.Parse(arg, ci);
            if (pt == typeof(double)) return double.Parse(arg, ci);
            if (pt == typeof(bool)) return arg == "on" || arg == "1" || bool.Parse(arg == "off" || arg == "0" ? "false" : arg);
            if (pt.IsEnum) return Enum.Parse(pt, arg, true);
            if (pt == typeof(GameObject)) return GameObject.Find(arg);
            if (typeof(Component).IsAssignableFrom(pt)) { var g = GameObject.Find(arg); return g ? g.GetComponent(pt) : null; }
            if (typeof(Object).IsAssignableFrom(pt)) return Resources.Load(arg, pt);
            return System.Convert.ChangeType(arg, pt, ci);
        }

        /// <summary>Loads the first scene, then runs each line of input as a typed command.</summary>
        public static void Run(string firstScene, TextReader input)
        {
            SceneManager.LoadScene(firstScene);
            Frame();
            string line;
            while ((line = input.ReadLine()) != null) Execute(line);
            Out.Flush();
        }

        /// <summary>Forgets every object, scene, resource, timer and invoke (between tests).</summary>
        public static void Reset()
        {
            foreach (var g in Runtime.all) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            Runtime.Reset();
            Physics.Reset();
            SceneManager.Reset();
            scenes.Clear();
            Resources.assets.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            Random.Reset();
            Stick = default;
        }
    }
}
