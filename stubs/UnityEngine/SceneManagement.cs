// Stand-in for Unity's SceneManager: no scene files here; it keeps the names of the loaded
// scenes (Single replaces them, Additive adds one) for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A load or unload; the stand-in finishes it at once.</summary>
    public class AsyncOperation : YieldInstruction { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The stand-in's own: the loaded scene names, the active one first.</summary>
        public static List<string> loadedScenes = new List<string>();

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
                loadedScenes.Clear();
            loadedScenes.Add(sceneName);
            Debug.Log("LoadScene: " + sceneName + " (" + mode + ")");
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(sceneName, mode);
            return new AsyncOperation();
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            loadedScenes.Remove(sceneName);
            Debug.Log("UnloadScene: " + sceneName);
            return new AsyncOperation();
        }

        public static Scene GetActiveScene() =>
            new Scene { name = loadedScenes.Count > 0 ? loadedScenes[0] : "" };
    }
}
