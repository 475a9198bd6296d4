/*
 * Stand-in for the Unity engine (not Unity's source): Time, Input, Resources, Application,
 * PlayerPrefs (floats kept in a file in persistentDataPath) and Debug, written from Unity's documentation.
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
        internal static bool held;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 can ever read as held here, while Unity also reports the right (1) and
        /// middle (2) mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        internal static void Reset() { held = false; mousePosition = Vector3.zero; }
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

    /// <summary>
    /// Three of Unity's LogType values are declared here, with their Unity numbers. Unity's LogType
    /// also has Assert (1) and Warning (2).
    /// </summary>
    public enum LogType { Error = 0, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        static LogCallback registered;
        static bool dispatching;
        public static string persistentDataPath => Host.DataPath;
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
        public static void LogError(object message) => Write(message, LogType.Error);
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
        static Dictionary<string, float> data;
        static string FilePath => Path.Combine(Host.DataPath, "PlayerPrefs.txt");
        static Dictionary<string, float> D { get { if (data == null) Load(); return data; } }
        static void Load()
        {
            data = new Dictionary<string, float>();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                var p = line.Split('\t');
                if (p.Length == 3 && p[0] == "f" && float.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) data[p[1]] = f;
            }
        }
        public static void Save()
        {
            var b = new StringBuilder();
            foreach (var kv in D) b.Append("f\t").Append(kv.Key).Append('\t').Append(kv.Value.ToString("R", CultureInfo.InvariantCulture)).Append('\n');
            Directory.CreateDirectory(Host.DataPath);
            File.WriteAllText(FilePath, b.ToString(), new UTF8Encoding(false));
        }
        /// <summary>
        /// Every SetFloat rewrites the whole file at once. Unity keeps changes in memory and writes
        /// them to disk only on PlayerPrefs.Save or when the application quits.
        /// </summary>
        public static void SetFloat(string key, float value) { D[key] = value; Save(); }
        public static float GetFloat(string key, float defaultValue = 0) => D.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => D.ContainsKey(key);
        internal static void Reset() => data = null;
    }
}
