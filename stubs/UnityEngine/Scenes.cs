// Stand-in for the Unity engine (not the engine): scene loading by the build list in BuildScenes.txt.
// Scene files are not written; the host builds each scene's objects when sceneLoaded is raised.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int index;
        public float progress;
        public bool isDone;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static readonly string[] names = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "BuildScenes.txt")).Where(l => l.Trim() != "").ToArray();
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int i = Index(sceneName);
            if (i < 0)
            {
                Host.Error(new ArgumentException($"Scene '{sceneName}' is not in the build list"));
                return null;
            }
            var op = new AsyncOperation { index = i };
            Host.loads.Add(op);
            return op;
        }

        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Load(Index(sceneName));
        static int Index(string name) => Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));

        internal static void Load(int i)
        {
            Host.Unload();
            active = new Scene { name = names[i], buildIndex = i };
            try { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
            catch (Exception e) { Host.Error(e); }
            foreach (var s in Host.Live<MonoBehaviour>()) Host.Call(s, "OnLevelWasLoaded", i);
        }

        internal static void Reset()
        {
            active = new Scene { name = "", buildIndex = -1 };
            sceneLoaded = null;
        }
    }
}
