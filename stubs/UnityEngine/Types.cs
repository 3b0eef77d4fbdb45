// Stand-in for Unity (UnityEngine): values, the application, input, time and saved preferences,
// with the host's part: running a frame, pressing a key, seeing that Quit was called.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        static Stopwatch clock = Stopwatch.StartNew();
        public static string dataPath { get; set; }
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        public static bool isEditor => false;
        public static bool quitCalled { get; set; }
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quitCalled = true;

        public static void RunFrame()
        {
            Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();
            (Input.down, Input.pressed) = (Input.pressed, new HashSet<KeyCode>());
            MonoBehaviour.RunFrame();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Screen.width is fixed at 1920 here, where Unity reports the real width.
        /// </summary>
        public static int width => 1920;
        public static bool fullScreen { get; set; } = true;
    }

    /// <summary>
    /// Only six keys exist here, unlike Unity's full KeyCode. Program's Enum.TryParse fails on any
    /// other console key, which is then ignored.
    /// </summary>
    public enum KeyCode { Escape, F1, F4, F5, F6, F10 }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static void Press(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live in PlayerPrefs.txt under dataPath, one key=value line each, and are
        /// reread from the file on every call, unlike Unity's per-platform store.
        /// </summary>
        static string file => Application.dataPath + "/PlayerPrefs.txt";

        static Dictionary<string, string> Load() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static float GetFloat(string key) => Load().TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f;

        public static void SetFloat(string key, float value)
        {
            var prefs = Load();
            prefs[key] = value.ToString(CultureInfo.InvariantCulture);
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }
}
