/*
 * Stand-in for the Unity engine (not Unity's source): Time, Input, KeyCode, Resources, Application,
 * PlayerPrefs (kept in a file in persistentDataPath), Debug, Screen and Cursor, written from Unity's documentation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, fixedNow;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
        internal static void Reset() { now = fixedNow = 0; deltaTime = 0; fixedDeltaTime = 0.02f; timeScale = 1; frameCount = 0; }
    }

    public static class Input
    {
        internal static bool held, down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKey(string name) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyDown(string name) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetKeyUp(string name) => false;
        public static float GetAxis(string name) => 0;
        internal static void EndFrame() { down = up = false; }
        internal static void Reset() { held = down = up = false; mousePosition = Vector3.zero; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow, RightArrow, LeftArrow, LeftShift = 304, Mouse0 = 323, Mouse1, Mouse2,
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string Norm(string p) => (p ?? "").Replace('\\', '/').Trim().Trim('/');
        public static Object Load(string path) => assets.TryGetValue(Norm(path), out var o) && o ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            var o = Load(path);
            if (o is null || systemTypeInstance.IsInstanceOfType(o)) return o;
            return o is GameObject g && typeof(Component).IsAssignableFrom(systemTypeInstance) ? g.GetComponent(systemTypeInstance) : null;
        }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        static LogCallback registered;
        static bool dispatching;
        public static string persistentDataPath => Host.DataPath;
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;
        public static void Quit() => Host.QuitRequested = true;
        /// <summary>Obsolete in Unity but used: one callback that gets every log line (null removes it).</summary>
        public static void RegisterLogCallback(LogCallback handler) => registered = handler;
        internal static void Dispatch(string condition, string stackTrace, LogType type)
        {
            if (dispatching) return;
            dispatching = true;
            try
            {
                registered?.Invoke(condition, stackTrace, type);
            }
            catch (Exception e) { Host.Out.WriteLine(Runtime.Unwrap(e).GetType().Name + " in a log callback: " + Runtime.Unwrap(e).Message); }
            finally { dispatching = false; }
        }
        internal static void Reset() { registered = null; dispatching = false; }
    }

    public static class Debug
    {
        static void Write(object message, LogType type, string stack = "")
        {
            string s = message == null ? "Null" : message.ToString();
            Host.Out.WriteLine(s);
            Host.Out.Flush();
            Application.Dispatch(s, stack, type);
        }
        public static void Log(object message) => Write(message, LogType.Log);
        public static void Log(object message, Object context) => Write(message, LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogWarning(object message, Object context) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogError(object message, Object context) => Write(message, LogType.Error);
        /// <summary>Prints "Type: message" and the script line it came from, as Unity's console does.</summary>
        public static void LogException(Exception exception)
        {
            string where = "";
            foreach (var line in (exception.StackTrace ?? "").Split('\n'))
                if (line.Trim().StartsWith("at ") && !line.Contains(" System.") && !line.Contains(" UnityEngine.")) { where = line.Trim(); break; }
            Write(exception.GetType().Name + ": " + exception.Message + (where == "" ? "" : "\n  " + where), LogType.Exception, exception.StackTrace ?? "");
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string FilePath => Path.Combine(Host.DataPath, "PlayerPrefs.txt");
        static Dictionary<string, object> D { get { if (data == null) Load(); return data; } }
        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unesc(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        static void Load()
        {
            data = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                string k = Unesc(p[1]), v = Unesc(p[2]);
                var ci = CultureInfo.InvariantCulture;
                if (p[0] == "f" && float.TryParse(v, NumberStyles.Float, ci, out var f)) data[k] = f;
                else if (p[0] == "i" && int.TryParse(v, NumberStyles.Integer, ci, out var n)) data[k] = n;
                else if (p[0] == "s") data[k] = v;
            }
        }
        public static void Save()
        {
            var b = new StringBuilder();
            foreach (var kv in D)
            {
                string t = kv.Value is float ? "f" : kv.Value is int ? "i" : "s";
                string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString();
                b.Append(t).Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(v)).Append('\n');
            }
            Directory.CreateDirectory(Host.DataPath);
            File.WriteAllText(FilePath, b.ToString(), new UTF8Encoding(false));
        }
        public static void SetFloat(string key, float value) { D[key] = value; Save(); }
        public static void SetInt(string key, int value) { D[key] = value; Save(); }
        public static void SetString(string key, string value) { D[key] = value ?? ""; Save(); }
        public static float GetFloat(string key, float defaultValue = 0) => D.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void DeleteKey(string key) { if (D.Remove(key)) Save(); }
        internal static void Reset() => data = null;
    }

    public enum CursorLockMode { None, Locked, Confined }
    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }
}
