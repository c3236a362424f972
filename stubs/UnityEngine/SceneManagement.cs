// Stand-in for Unity's UnityEngine.SceneManagement.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
    }

    public class SceneManager
    {
        public static Scene GetActiveScene() { throw new System.NotImplementedException(); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { throw new System.NotImplementedException(); }
    }
}
