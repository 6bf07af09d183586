// Stand-in for Unity's value types and services (vectors, Random, Time, Debug, PlayerPrefs,
// Resources, Application, scenes and the plain components): only the members the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2(0, 0); } }
        public void Normalize() { this = normalized; }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        /// <summary>The top end excluded.</summary>
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Kept in memory; Save writes them to PlayerPrefs.txt in the working folder, which the
    /// next start reads back.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> prefs = Load();

        static Dictionary<string, string> Load()
        {
            var loaded = new Dictionary<string, string>();
            if (!File.Exists(FileName)) return loaded;
            foreach (string line in File.ReadAllLines(FileName))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) loaded[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
            return loaded;
        }

        public static string GetString(string key) { return prefs.TryGetValue(key, out string v) ? v : string.Empty; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { File.WriteAllLines(FileName, prefs.Select(p => p.Key + "\t" + p.Value)); }
    }

    public class TextAsset : Object { public string text; }
    public class Sprite : Object { }
    public class Material : Object { }

    /// <summary>Reads the Resources folder beside the program; prefabs are the ones the host registered.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static void Register(string path, GameObject prefab) { prefabs[path] = Engine.Prefab(prefab); }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return prefabs.TryGetValue(path, out GameObject go) ? (T)(Object)go : null;
            if (typeof(T) == typeof(Sprite) && File.Exists(Path.Combine(Folder, path + ".png"))) return (T)(Object)new Sprite { name = Path.GetFileName(path) };
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            string dir = Path.Combine(Folder, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (Object)new TextAsset { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) }).ToArray();
        }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, English, Japanese }
    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                {
                    case "zh": return SystemLanguage.Chinese;
                    case "ja": return SystemLanguage.Japanese;
                    default: return SystemLanguage.English;
                }
            }
        }

        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    /// <summary>Keeps its parameters; fires one animation event, a method name after a time.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string eventFunction;
        public float eventTime;
        float elapsed;
        bool fired;

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

        internal override void Tick(float deltaTime)
        {
            if (eventFunction == null || fired) return;
            elapsed += deltaTime;
            if (elapsed < eventTime) return;
            fired = true;
            gameObject.SendMessage(eventFunction);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the start of the next frame, before its Start calls.</summary>
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}
