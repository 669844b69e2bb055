// Stand-in for UnityEngine.SceneManagement: loading a scene destroys the current scene's objects (all but
// DontDestroyOnLoad ones) at the end of the frame and runs the host's builder for the new index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name => SceneManager.Names.TryGetValue(buildIndex, out var n) ? n : "Scene" + buildIndex;
    }

    public static class SceneManager
    {
        internal static int activeIndex;
        /// <summary>Scene names by build index, as the build settings would list them (the host may add).</summary>
        public static readonly System.Collections.Generic.Dictionary<int, string> Names = new System.Collections.Generic.Dictionary<int, string>();
        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };
        public static void LoadScene(int index) => Engine.pendingLoads.Add(new AsyncOperation { sceneIndex = index, progress = 0.9f });
        public static AsyncOperation LoadSceneAsync(int index)
        {
            var op = new AsyncOperation { sceneIndex = index };
            Engine.pendingLoads.Add(op);
            return op;
        }
    }
}
