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
        // The setting GAME_DATA_DIR, else a folder under the user's local data folder.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(path))
                    path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }
        public static NetworkReachability internetReachability { get; }
        public static string loadedLevelName { get; }
        public static void OpenURL(string url) { throw new System.NotImplementedException(); }
        public static void Quit() { throw new System.NotImplementedException(); }
        public static void LoadLevel(string name) { throw new System.NotImplementedException(); }
        public static AsyncOperation LoadLevelAsync(string levelName) { throw new System.NotImplementedException(); }
    }

    public class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    // Kept in a JSON file, playerprefs.json, in Application.persistentDataPath.
    public class PlayerPrefs
    {
        static string loadedFile;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            string file = System.IO.Path.Combine(Application.persistentDataPath, "playerprefs.json");
            if (file != loadedFile)
            {
                loadedFile = file;
                values = System.IO.File.Exists(file)
                    ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(file))
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static void Save()
        {
            System.IO.File.WriteAllText(loadedFile, System.Text.Json.JsonSerializer.Serialize(values));
        }

        public static string GetString(string key)
        {
            string value;
            return Values().TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value) { Values()[key] = value; Save(); }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void DeleteKey(string key) { Values().Remove(key); Save(); }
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
