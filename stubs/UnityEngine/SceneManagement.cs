// Stand-in for Unity's UnityEngine.SceneManagement; RegisterScene is stand-in only (the host names each scene's builder).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public class SceneManager
    {
        internal static string active = "";

        public static void RegisterScene(string name, Action build) { EngineLoop.scenes[name] = build; }

        public static Scene GetActiveScene() { return new Scene(active); }

        // The load happens at the start of the next frame: objects not kept with DontDestroyOnLoad
        // are destroyed, the scene's builder runs, and the scene becomes the active one.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            EngineLoop.loads.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }
    }
}
