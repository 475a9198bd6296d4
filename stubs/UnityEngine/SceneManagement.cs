/*
 * Stand-in for the Unity engine (not Unity's source): scenes and their loading. A load asked for
 * finishes at the next frame: the old scene's objects go (except DontDestroyOnLoad ones), the builder
 * the host registered under that name makes the new one, Awake/OnEnable run, sceneLoaded fires, Start runs.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// AsyncOperation carries nothing in this stub, and LoadSceneAsync finishes like LoadScene; in
    /// Unity it reports isDone and progress and raises completed.
    /// </summary>
    public class AsyncOperation { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        internal readonly string name;
        internal SceneData(string name) { this.name = name; }
    }

    public struct Scene
    {
        readonly SceneData d;
        internal Scene(SceneData d) { this.d = d; }
        public string name => d?.name;
        public override bool Equals(object o) => o is Scene s && s.d == d;
        public override int GetHashCode() => d == null ? 0 : d.GetHashCode();
    }

    public static class SceneManager
    {
        static SceneData active;
        internal static readonly SceneData ddol = new SceneData("DontDestroyOnLoad");
        static readonly List<(string name, LoadSceneMode mode)> pending = new List<(string, LoadSceneMode)>();

        /// <summary>The scene new objects go to (an empty untitled one before any load).</summary>
        internal static SceneData Active => active ??= new SceneData("");

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(Active);
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode));
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            LoadScene(sceneName, mode);
            return new AsyncOperation();
        }

        internal static void Reset() { active = null; pending.Clear(); sceneLoaded = null; }

        internal static void ProcessLoads()
        {
            // In this stub, at most eight queued loads run per call, and any later ones wait for
            // the next call; Unity has no such cap.
            for (int guard = 0; guard < 8 && pending.Count > 0; guard++)
            {
                var (name, mode) = pending[0];
                pending.RemoveAt(0);
                Load(name, mode);
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (name == null || !Host.scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            var old = active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Runtime.all.ToArray())
                    if (!g.destroyed && g.tr.parentT is null && g.sceneData != null && g.sceneData != ddol) Runtime.DestroyNow(g);
                Runtime.Compact();
            }
            var sd = new SceneData(name);
            active = sd;
            Runtime.building = true;
            try { build(); }
            catch (Exception e) { Debug.LogException(Runtime.Unwrap(e)); }
            finally { Runtime.building = false; }
            if (mode == LoadSceneMode.Additive && old != null) active = old;
            foreach (var g in Runtime.all.ToArray())
                if (!g.destroyed && g.tr.parentT is null && g.sceneData == sd) Runtime.AwakeTree(g);
            if (sceneLoaded != null)
                foreach (var h in sceneLoaded.GetInvocationList())
                    try { ((Action<Scene, LoadSceneMode>)h)(new Scene(sd), mode); }
                    catch (Exception e) { Debug.LogException(Runtime.Unwrap(e)); }
            Runtime.RunStarts();
        }
    }
}
