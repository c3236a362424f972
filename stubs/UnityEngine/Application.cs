// Stand-in for Unity's UnityEngine application services: time, screen, platform, log, prefs, resources, input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 1 with no setter, where Unity lets scripts set timeScale to slow, speed up or
        /// pause the game.
        /// </summary>
        public static float timeScale { get { return 1f; } }
        public static float unscaledDeltaTime { get { return deltaTime / timeScale; } }
    }

    // A phone screen in portrait until SetResolution.
    public class Screen
    {
        public static int width { get; private set; } = 720;
        public static int height { get; private set; } = 1280;
        public static int sleepTimeout { get; set; }

        /// <summary>
        /// The fullscreen flag is ignored and the size changes at once; Unity also switches the
        /// window mode with it and applies the change when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        Android = 11,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork = 2,
    }

    public class Application
    {
        public static bool runInBackground { get; set; }
        // Stand-in only: the packages installed on the device, none unless a test sets them.
        public static string[] installedPackages = new string[0];
        /// <summary>
        /// Always Android, even in the editor, where Unity reports the platform that is actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// The assembly's name, where Unity returns the product name from the player settings.
        /// </summary>
        public static string productName { get { return typeof(Application).Assembly.GetName().Name; } }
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
        // The setter is stand-in only: tests take the device offline with it.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        /// <summary>
        /// Only logs the address; Unity opens it in the device's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Only ends EngineLoop.Run early; Unity closes the player, and ignores the call in the
        /// editor.
        /// </summary>
        public static void Quit() { EngineLoop.quit = true; }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadSceneAsync(name); }
        public static AsyncOperation LoadLevelAsync(string levelName) { return SceneManagement.SceneManager.LoadSceneAsync(levelName); }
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

        /// <summary>
        /// Each change is written to the file at once, where Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetString(string key, string value) { Values()[key] = value; Save(); }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void DeleteKey(string key) { Values().Remove(key); Save(); }
    }

    // Looked up under the app's base directory: Resources/<path>.txt|.csv|.json as a TextAsset,
    // Resources/<path>.prefab.json as a prefab.
    public class Resources
    {
        public static Object Load(string path)
        {
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".txt", ".csv", ".json" })
                if (System.IO.File.Exists(file + ext))
                {
                    TextAsset asset = new TextAsset(System.IO.File.ReadAllText(file + ext));
                    asset.n = System.IO.Path.GetFileName(path);
                    return asset;
                }
            if (!System.IO.File.Exists(file + ".prefab.json"))
                return null;
            using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(file + ".prefab.json")))
                return Prefab(doc.RootElement, null);
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object found = Load(path);
            return systemTypeInstance.IsInstanceOfType(found) ? found : null;
        }

        // {"name": …, "active": true, "components": ["UILabel", …], "children": [ … ]}; a component's
        // serialized fields, where the prefab sets them: "fields": {"ButtonMng": {"bt": "IntroSignup"}}.
        static GameObject Prefab(System.Text.Json.JsonElement e, Transform parent)
        {
            System.Text.Json.JsonElement v;
            GameObject go = new GameObject(e.GetProperty("name").GetString(), true);
            go.self = !e.TryGetProperty("active", out v) || v.GetBoolean();
            go.transform.parent = parent;
            Dictionary<string, Component> added = new Dictionary<string, Component>();
            if (e.TryGetProperty("components", out v))
                foreach (System.Text.Json.JsonElement c in v.EnumerateArray())
                {
                    Type type = typeof(Object).Assembly.GetType(c.GetString()) ?? typeof(Object).Assembly.GetType("UnityEngine." + c.GetString());
                    if (type == null)
                        throw new TypeLoadException("Prefab " + go.n + ": no component type " + c.GetString());
                    if (type != typeof(Transform))
                        added[c.GetString()] = go.AddComponent(type);
                }
            if (e.TryGetProperty("fields", out v))
                foreach (System.Text.Json.JsonProperty c in v.EnumerateObject())
                    foreach (System.Text.Json.JsonProperty f in c.Value.EnumerateObject())
                    {
                        System.Reflection.FieldInfo field = added[c.Name].GetType().GetField(f.Name);
                        string text = f.Value.ToString();
                        field.SetValue(added[c.Name], field.FieldType.IsEnum ? Enum.Parse(field.FieldType, text) : Convert.ChangeType(text, field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                    }
            if (e.TryGetProperty("children", out v))
                foreach (System.Text.Json.JsonElement child in v.EnumerateArray())
                    Prefab(child, go.transform);
            return go;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    // The host or a test sets the input of the next frame: SetKeyDown, SetMouseButtonDown,
    // mousePosition and touchCount.
    public class Input
    {
        static HashSet<string> next = new HashSet<string>();
        static HashSet<string> now = new HashSet<string>();

        public static int touchCount { get; set; }
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) { return now.Contains("key " + key); }
        public static bool GetMouseButtonDown(int button) { return now.Contains("mouse " + button); }
        public static void SetKeyDown(KeyCode key) { next.Add("key " + key); }
        public static void SetMouseButtonDown(int button) { next.Add("mouse " + button); }

        internal static void NextFrame()
        {
            now = next;
            next = new HashSet<string>();
        }
    }
}
