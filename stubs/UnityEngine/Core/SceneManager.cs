// Stand-in for UnityEngine.SceneManagement: scenes by name or build index; a load destroys what is not DontDestroyOnLoad at
// the end of the frame, makes the objects the host registered for that scene (Host.Scene) and raises sceneLoaded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;
        internal int index;
        public string name { get { return sceneName; } }
        public int buildIndex { get { return index; } }
    }

    public static class SceneManager
    {
        internal static string[] buildList = new string[0];
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active = new Scene { sceneName = "", index = -1 };
        static string pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!builders.ContainsKey(sceneName) && Array.IndexOf(buildList, sceneName) < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // This stub ignores the mode argument, so every load replaces the scene as Single does
            // and sceneLoaded reports Single, while Unity's Additive mode keeps the objects of
            // scenes already loaded.
            pending = sceneName;
        }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Length) { Debug.LogError("Scene index " + sceneBuildIndex + " is not in the build settings"); return; }
            pending = buildList[sceneBuildIndex];
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            foreach (var go in Host.SceneRoots().Where(g => !g.dontDestroy)) Host.DestroyNow(go);
            active = new Scene { sceneName = name, index = Array.IndexOf(buildList, name) };
            Time.LevelLoaded();
            Action build;
            if (builders.TryGetValue(name, out build)) Host.Build(build);
            if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
            foreach (var go in Host.SceneObjects()) if (go.activeInHierarchy) Host.Send(go, "OnLevelWasLoaded", active.buildIndex);
        }
        internal static void ResetScenes()
        {
            buildList = new string[0];
            builders.Clear();
            active = new Scene { sceneName = "", index = -1 };
            pending = null;
            sceneLoaded = null;
        }
    }
}
