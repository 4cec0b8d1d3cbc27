// Stand-in for the Unity engine's scene management (UnityEngine.SceneManagement): scenes are builders
// registered by name (no scene files); loading one destroys the roots not kept by DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public bool isLoaded { get; }
        internal Scene(string name, bool isLoaded) { this.name = name; this.isLoaded = isLoaded; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string activeName = "";

        /// <summary>Stand-in only: the host names the scenes and what builds each.</summary>
        public static void RegisterScene(string name, Action build) => builders[name] = build;

        public static void LoadScene(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out var build))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been registered.");
                return;
            }
            foreach (var go in EngineLoop.Roots)
                if (!go.dontDestroy) Object.DestroyImmediate(go);
            activeName = sceneName;
            build();
        }

        public static Scene GetActiveScene() => new Scene(activeName, true);

        internal static void Reset()
        {
            builders.Clear();
            activeName = "";
        }
    }
}
