// Stand-in for Unity's UnityEngine application services: time, screen, platform, log, prefs, resources, input.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Time
    {
        public static float deltaTime { get; }
        public static float timeScale { get; }
    }

    public class Screen
    {
        public static int width { get; }
        public static int height { get; }
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { throw new System.NotImplementedException(); }
    }

    public class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        Android,
    }

    public enum NetworkReachability
    {
        NotReachable,
    }

    public class Application
    {
        public static bool runInBackground { get; set; }
        public static RuntimePlatform platform { get; }
        public static bool isPlaying { get; }
        public static string productName { get; }
        public static string persistentDataPath { get; }
        public static NetworkReachability internetReachability { get; }
        public static string loadedLevelName { get; }
        public static void OpenURL(string url) { throw new System.NotImplementedException(); }
        public static void Quit() { throw new System.NotImplementedException(); }
        public static void LoadLevel(string name) { throw new System.NotImplementedException(); }
        public static AsyncOperation LoadLevelAsync(string levelName) { throw new System.NotImplementedException(); }
    }

    public class Debug
    {
        public static void Log(object message) { throw new System.NotImplementedException(); }
        public static void LogWarning(object message) { throw new System.NotImplementedException(); }
    }

    public class PlayerPrefs
    {
        public static string GetString(string key) { throw new System.NotImplementedException(); }
        public static void SetString(string key, string value) { throw new System.NotImplementedException(); }
        public static int GetInt(string key) { throw new System.NotImplementedException(); }
        public static void SetInt(string key, int value) { throw new System.NotImplementedException(); }
    }

    public class Resources
    {
        public static Object Load(string path) { throw new System.NotImplementedException(); }
        public static Object Load(string path, Type systemTypeInstance) { throw new System.NotImplementedException(); }
    }

    public class TextAsset : Object
    {
        public string text { get; }
    }

    public enum KeyCode
    {
        Escape,
    }

    public class Input
    {
        public static int touchCount { get; }
        public static Vector3 mousePosition { get; }
        public static bool GetKeyDown(KeyCode key) { throw new System.NotImplementedException(); }
        public static bool GetMouseButtonDown(int button) { throw new System.NotImplementedException(); }
    }
}
