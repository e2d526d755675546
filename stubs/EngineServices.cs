// Stand-in for the Unity engine's values, built-in components and services (application, screen,
// input, time, player prefs, camera, textures, web fetches, the Android bridge, UI text).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        /// <summary>
        /// Unity's Vector3.Lerp clamps t to 0..1; this stub only handles t of 1 or more, so a
        /// negative t extrapolates past a.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return t >= 1 ? b : a + (b - a) * t; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public bool Intersects(Bounds other)
        {
            return Math.Abs(center.x - other.center.x) <= (size.x + other.size.x) / 2
                && Math.Abs(center.y - other.center.y) <= (size.y + other.size.y) / 2
                && Math.Abs(center.z - other.center.z) <= (size.z + other.size.z) / 2;
        }
    }

    public enum KeyCode { None, Escape }
    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum TextureFormat { RGB24, ARGB32 }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
            EngineHost.Log.Add("" + message);
        }
        /// <summary>
        /// Unity logs this at error level; here it is a plain Log, so errors land in the same
        /// console line and in EngineHost.Log.
        /// </summary>
        public static void LogError(object message) { Log(message); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        // The maximum is excluded.
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    public static class Time
    {
        public static float time { get { return (float)EngineHost.now; } }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static float dpi { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
        /// <summary>
        /// Only the left button (0) is ever pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && EngineHost.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && EngineHost.mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return EngineHost.key == key; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run, unlike Unity's PlayerPrefs, which are
        /// kept on the device.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }

    public static class Application
    {
        public static string identifier { get; set; }
        public static string productName { get; set; }
        public static RuntimePlatform platform { get; set; }
        // These machines have no network: NotReachable unless a test says otherwise.
        public static NetworkReachability internetReachability { get; set; }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string loadedLevelName { get { return EngineHost.loadedLevelName; } }
        public static int loadedLevel { get { return EngineHost.levels.IndexOf(EngineHost.loadedLevelName); } }

        /// <summary>
        /// No browser opens here, unlike Unity, which hands the URL to the system; the URL is
        /// logged and kept in EngineHost.LastUrl.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            EngineHost.LastUrl = url;
        }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
        public static void LoadLevel(int index) { EngineHost.pendingLevel = EngineHost.levels[index]; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class BoxCollider : Component
    {
        public bool enabled = true;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    // 100 pixels a world unit, the screen's centre at the camera's position.
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / 100, c.y + (p.y - Screen.height / 2f) / 100, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * 100 + Screen.width / 2f, (p.y - c.y) * 100 + Screen.height / 2f, p.z - c.z);
        }

        // Nothing is drawn here.
        public void Render() { }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        /// <summary>
        /// Both do nothing here, so a capture keeps no pixels; in Unity, ReadPixels copies from the
        /// active render target and Apply uploads the pixels.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        /// <summary>
        /// The texture and pivot are ignored and the sprite keeps only its rect, unlike Unity's,
        /// which draws from the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { rect = rect };
        }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> fetch;

        public WWW(string url) { fetch = client.GetStringAsync(url); }

        public bool isDone { get { return fetch.IsCompleted; } }
        public string error { get { return fetch.IsFaulted ? fetch.Exception.InnerException.Message : fetch.IsCanceled ? "cancelled" : null; } }
        public string text { get { return fetch.Status == TaskStatus.RanToCompletion ? fetch.Result : ""; } }

        // Spaces become '+', as in a form.
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    // Stands in for the Java class of an Android plugin: each call is logged.
    public class AndroidJavaClass
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
