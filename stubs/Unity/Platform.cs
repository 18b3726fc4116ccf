// Stand-in for the Unity engine's platform services: Time, Application, SystemInfo, PlayerPrefs (kept in a file),
// Debug (to standard output), Input, Resources (blank prefabs and assets), WWW, AssetBundle and SceneManager
// (headless, for running the game's code without Unity).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        internal static float levelStart;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - levelStart; } }
        public static int frameCount { get; internal set; }
        internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; realtimeSinceStartup = 0; frameCount = 0; levelStart = 0; }
    }

    public enum SystemLanguage { Korean, English, Unknown }

    public static class Application
    {
        static string dataPath;

        /// <summary>The data folder: environment setting UNITY_DATA_PATH, else a folder under the system temp dir.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    string p = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                    if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "unity-player-data");
                    Directory.CreateDirectory(p);
                    dataPath = Path.GetFullPath(p);
                }
                return dataPath;
            }
        }
        public static string temporaryCachePath
        {
            get { string p = Path.Combine(persistentDataPath, "cache"); Directory.CreateDirectory(p); return p; }
        }
        /// <summary>
        /// Always "1.0.0" in this stub, where Unity gives the version set for the built
        /// application.
        /// </summary>
        public static string version { get { return "1.0.0"; } }
        /// <summary>
        /// Always Korean in this stub, where Unity reports the language of the device.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.Korean; } }
        /// <summary>
        /// Only prints the link in this stub; Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
        /// <summary>
        /// Unity ends the player; this stub only prints and sets Host.QuitRequested, so the caller
        /// keeps running until it checks that flag.
        /// </summary>
        public static void Quit() { Console.WriteLine("[Quit]"); Host.QuitRequested = true; }
        internal static void Reset() { dataPath = null; }
    }

    public static class SystemInfo
    {
        /// <summary>A stable id derived from the data folder.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                uint h = 2166136261;
                foreach (char c in Application.persistentDataPath) h = (h ^ c) * 16777619;
                return "device-" + h.ToString("x8");
            }
        }
        public static string operatingSystem { get { return "Headless " + Environment.OSVersion.VersionString; } }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char n = s[++i];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return sb.ToString();
        }
        // Each value is stored with a type letter (i, f, s); a read of another type gives the default.
        static string Get(string key, char type)
        {
            lock (typeof(PlayerPrefs))
                return Values.TryGetValue(key, out string v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
        }
        /// <summary>
        /// Every write goes to the file at once, while Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        static void Set(string key, char type, string value) { lock (typeof(PlayerPrefs)) { Values[key] = type + value; Save(); } }

        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, 'f');
            return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
        public static void DeleteKey(string key) { lock (typeof(PlayerPrefs)) { Values.Remove(key); Save(); } }
        public static void Save()
        {
            lock (typeof(PlayerPrefs))
            {
                var sb = new StringBuilder();
                foreach (var kv in Values) sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
                File.WriteAllText(FilePath, sb.ToString());
            }
        }
        internal static void Reset() { lock (typeof(PlayerPrefs)) values = null; }
    }

    public static class Debug
    {
        /// <summary>
        /// Newlines become the two characters backslash and n, so each message stays on one output
        /// line, unlike Unity's console.
        /// </summary>
        static void Write(string prefix, object message) { Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()).Replace("\n", "\\n")); }
        public static void Log(object message) { Write("[Log] ", message); }
        public static void LogWarning(object message) { Write("[Warning] ", message); }
        public static void LogError(object message) { Write("[Error] ", message); }
        public static void LogException(Exception exception)
        {
            // Besides printing, the exception is kept in Host.Exceptions, which Unity does not do.
            lock (Host.Exceptions) Host.Exceptions.Add(exception);
            Write("[Exception] ", exception);
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static int backFrame = -1;
        internal static bool mouseHeld;
        /// <summary>True for KeyCode.Escape during the frame after Host.Back().</summary>
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && backFrame == Time.frameCount; }
        /// <summary>Button 0 is held between Host.Press(path, true) and Host.Press(path, false).</summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static int touchCount { get { return mouseHeld ? 1 : 0; } }
        internal static void Reset() { backFrame = -1; mouseHeld = false; }
    }

    public static class Resources
    {
        const string PrefabFolder = "UI/Prefab/";
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

        /// <summary>Prefabs whose component class has another name: the message boxes (MessageBoxUI).</summary>
        static readonly Dictionary<string, string> PrefabComponents = new Dictionary<string, string>
        {
            { "PanelPopupCommon", "PanelPopupMsgBox" }, { "PanelPopupMsgBoxCost", "PanelPopupMsgBox" },
        };

        public static Object Load(string path) { return Load(path, null); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>
        /// "UI/Prefab/Name" gives a blank prefab: a GameObject named Name holding the component class named Name
        /// (or the one PrefabComponents names), its empty serialized fields filled. A text file of the game's
        /// Resources folder (copied beside the program) gives a TextAsset. Other paths give a blank asset of the
        /// asked type, or null.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance;
            if (cache.TryGetValue(key, out Object hit) && hit) return hit;
            Object made = null;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (path.StartsWith(PrefabFolder) && (systemTypeInstance == null || systemTypeInstance == typeof(GameObject)))
            {
                Type t = FindComponentType(PrefabComponents.TryGetValue(name, out string component) ? component : name);
                if (t != null)
                {
                    var go = new GameObject(name) { asset = true };
                    Engine.Add(go, t, Engine.FillDepth);
                    made = go;
                }
            }
            else if ((systemTypeInstance == null || systemTypeInstance == typeof(TextAsset))
                     && System.IO.File.Exists(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")))
            {
                made = new TextAsset { name = name, text = System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
            }
            else if (systemTypeInstance != null && typeof(Object).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract
                     && !typeof(Component).IsAssignableFrom(systemTypeInstance) && systemTypeInstance != typeof(GameObject) && systemTypeInstance != typeof(Object))
            {
                made = (Object)Activator.CreateInstance(systemTypeInstance, true);
                made.name = name;
            }
            if (made != null) cache[key] = made;
            return made;
        }

        internal static Type FindComponentType(string simpleName)
        {
            lock (typesByName)
            {
                if (typesByName.TryGetValue(simpleName, out Type found)) return found;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && t.Name == simpleName && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) { found = t; break; }
                    if (found != null) break;
                }
                if (found != null) typesByName[simpleName] = found;
                return found;
            }
        }

        /// <summary>
        /// Returns an empty operation and unloads nothing, where Unity frees assets that are no
        /// longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        internal static void Reset() { cache.Clear(); }
    }

    /// <summary>Reads file:// paths at once and http(s):// paths with a GET in the background; done when complete.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        volatile bool done;
        string err;
        byte[] data = new byte[0];

        public WWW(string url)
        {
            if (url.StartsWith("file://"))
            {
                string p = url.Substring(7);
                while (p.StartsWith("//")) p = p.Substring(1);
                try { data = File.ReadAllBytes(p); } catch (Exception e) { err = "Couldn't open file " + p + ": " + e.Message; }
                done = true;
            }
            else
            {
                Task.Run(async () =>
                {
                    try
                    {
                        HttpResponseMessage r = await http.GetAsync(url);
                        data = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode) err = ((int)r.StatusCode) + " " + r.ReasonPhrase;
                    }
                    catch (Exception e) { err = e.Message; }
                    done = true;
                });
            }
        }

        public string error { get { return done ? err : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public override bool keepWaiting { get { return !done; } }
        /// <summary>
        /// Frees nothing in this stub; Unity's WWW releases its request here.
        /// </summary>
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            // The bytes are ignored: every call gives an empty bundle, where Unity parses the
            // data.
            return new AssetBundleCreateRequest { assetBundle = new AssetBundle { name = "bundle" } };
        }
        /// <summary>Gives a blank texture named as asked.</summary>
        public Object LoadAsset(string name)
        {
            if (!loaded.TryGetValue(name, out Object o)) loaded[name] = o = new Texture2D { name = name };
            return o;
        }
        public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) foreach (Object o in loaded.Values) o.destroyed = true; destroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Drops the current scene: destroys every root object not marked with DontDestroyOnLoad (OnDisable and
        /// OnDestroy run) and restarts Time.timeSinceLevelLoad. The caller then builds the next scene's objects.
        /// </summary>
        public static void UnloadCurrentScene()
        {
            foreach (GameObject g in Engine.roots.ToArray())
                if (!g.asset && !g.keep) Object.DestroyImmediate(g);
            Time.levelStart = Time.time;
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Placeholder: the game imports this namespace without using a type from it.</summary>
    internal static class Placeholder { }
}
