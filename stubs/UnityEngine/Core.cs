// Stand-in for Unity's services: Time (moved only by Engine.Step), Debug (prints), Application (data folders
// set by the host: GAME_PERSISTENT_PATH / GAME_DATA_PATH, default under the temp folder; platform Android),
// PlayerPrefs (in memory, saved as JSON under persistentDataPath), Resources (host-registered objects, shipped
// text under Resources/, else a blank placeholder), WWW (file:// and jar:file:// read from disk, at once;
// the app package's shipped files and databases built from their SQL),
// and the asset types the scripts hold (TextAsset, Sprite, Texture2D, AudioClip, AudioSource).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// Counts from the last Reset; unlike Unity, a scene load does not set it back.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1;
        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt; unscaledTime += dt; realtimeSinceStartup += dt;
            deltaTime = dt * timeScale; time += deltaTime;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Always false, whereas Unity gives true in the editor and development builds.
        /// </summary>
        public static bool isDebugBuild => false;
        public static void Log(object m) => Console.WriteLine(m);
        public static void LogWarning(object m) => Console.WriteLine("Warning: " + m);
        public static void LogError(object m) => Console.WriteLine("Error: " + m);
        public static void LogFormat(string f, params object[] a) => Log(string.Format(f, a));
        public static void LogErrorFormat(string f, params object[] a) => LogError(string.Format(f, a));
        public static void LogException(Exception e) => Engine.Report(e);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { OSXPlayer = 1, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, tvOS = 31 }
    public enum ApplicationSandboxType { Unknown, NotSandboxed, Sandboxed, SandboxBroken }
    /// <summary>JSON of a serializable class, handed on to Newtonsoft.Json.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Unlike Unity's JsonUtility, Newtonsoft also sets public properties and leaves private
        /// [SerializeField] fields unset.
        /// </summary>
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        static string Folder(string env, string name)
        {
            var p = Environment.GetEnvironmentVariable(env);
            if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "game-" + name);
            Directory.CreateDirectory(p);
            return p;
        }
        public static string persistentDataPath { get; internal set; } = Folder("GAME_PERSISTENT_PATH", "persistent");
        public static string dataPath { get; internal set; } = Folder("GAME_DATA_PATH", "data");
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>The build's version (the host may set it, as a build would).</summary>
        public static string version { get; set; } = "1.0";
        /// <summary>The device's language (the host may set it, as a device would).</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool isPlaying => true;
        public static ApplicationSandboxType sandboxType => ApplicationSandboxType.NotSandboxed;
        public static string identifier { get; set; } = "com.example.game";
        /// <summary>The device's connection (the host may set it, as a device would).</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>
        /// The address is only recorded and logged; unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Saves the preferences but, unlike Unity, does not end the program.
        /// </summary>
        public static void Quit() => PlayerPrefs.Save();
    }

    public static class SystemInfo
    {
        /// <summary>The device's id (the host may set it, as a device would).</summary>
        public static string deviceUniqueIdentifier { get; set; } = "device-" + Environment.MachineName;
        public static string operatingSystem => "Android OS 13 / API-33";
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        static Dictionary<string, object> Values => values ??= Load();
        static Dictionary<string, object> Load()
        {
            var d = new Dictionary<string, object>();
            if (!System.IO.File.Exists(File)) return d;
            foreach (var kv in JsonConvert.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(File)))
                d[kv.Key] = kv.Value is long l ? (int)l : kv.Value is double f ? (float)f : kv.Value;
            return d;
        }
        internal static void Reload() => values = null;
        public static void Save() => System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Values));
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
        public static void SetInt(string key, int v) => Values[key] = v;
        public static void SetFloat(string key, float v) => Values[key] = v;
        public static void SetString(string key, string v) => Values[key] = v;
        public static int GetInt(string key, int def = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : def;
        public static float GetFloat(string key, float def = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : def;
        public static string GetString(string key, string def = "") => Values.TryGetValue(key, out var v) && v is string s ? s : def;
    }

    public static class Resources
    {
        /// <summary>Objects the host registers under a resource path (a prefab, a sprite).</summary>
        public static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out var o) && type.IsInstanceOfType(o)) return o;
            var dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset(System.IO.File.ReadAllText(file)) { name = Path.GetFileName(path) };
            // Where nothing matches, Unity returns null; here a blank object of that type, named
            // after the path, is made once per type and path, except that a missing TextAsset
            // gives null.
            var key = type.FullName + ":" + path;
            if (placeholders.TryGetValue(key, out var p)) return p;
            if (type == typeof(Object) || type == typeof(GameObject)) p = new GameObject(Path.GetFileName(path), true);
            else if (type == typeof(TextAsset)) return null;
            else p = (Object)Activator.CreateInstance(type, true);
            p.name = Path.GetFileName(path);
            return placeholders[key] = p;
        }
        /// <summary>
        /// Always empty, unlike Unity, which returns the assets found under the path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        /// <summary>
        /// UTF-8 of the text, not the file's own bytes as in Unity, so binary content does not
        /// survive.
        /// </summary>
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
    }
    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public byte[] EncodeToJPG() => new byte[0];
        public byte[] EncodeToPNG() => new byte[0];
        /// <summary>
        /// Ignores the data and keeps the size; Unity decodes the image into the texture.
        /// </summary>
        public bool LoadImage(byte[] data) => true;
    }
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }
    public class AudioClip : Object { public float length; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        public float volume = 1, pitch = 1;
        [NonSerialized] public bool isPlaying;
        /// <summary>
        /// No sound plays, and unlike in Unity isPlaying stays true after the clip's length has
        /// passed.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip c, float v = 1) { }
    }

    /// <summary>
    /// Reads file:// and jar:file://X!/Y (as X/Y) from disk, done at once; other addresses fail as offline. The app's own
    /// package (X = dataPath) also holds what ships beside the program (Y there), and a database Y that ships as its
    /// SQL (Y.sql) is read as the database that SQL builds, as the storage server serves it.
    /// </summary>
    public class WWW : IDisposable
    {
        public string url { get; }
        public byte[] bytes { get; }
        public string error { get; }
        public bool isDone => true;
        public float progress => 1;
        public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// A new blank 2×2 texture whatever was read; Unity decodes the downloaded image.
        /// </summary>
        public Texture2D texture => new Texture2D(2, 2);
        public WWW(string url)
        {
            this.url = url;
            var path = url.StartsWith("jar:file://") ? url.Substring(11).Replace("!/", "/") : url.StartsWith("file://") ? url.Substring(7) : null;
            var package = "jar:file://" + Application.dataPath + "!/";
            if (path != null && !System.IO.File.Exists(path) && url.StartsWith(package)) path = Path.Combine(AppContext.BaseDirectory, url.Substring(package.Length));
            if (path != null && System.IO.File.Exists(path)) bytes = System.IO.File.ReadAllBytes(path);
            else if (path != null && System.IO.File.Exists(path + ".sql")) bytes = UploadAndDownload.BuildDatabase(System.IO.File.ReadAllText(path + ".sql"));
            else error = path == null ? "Cannot resolve destination host" : "File not found: " + path;
        }
        public void Dispose() { }
    }
}

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float time;
        /// <summary>
        /// Only moves the time field (set to t on restart, else added to); Unity also simulates the
        /// particles.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) => time = restart ? t : time + t;
    }
    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }
}

namespace UnityEngine.Networking
{
    internal static class Namespace { }
}
