// Stand-in for the Unity engine, not Unity itself: time, prefs, application, input, logging,
// maths, attributes, audio, sprites and the other plain types the scripts use. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Frames here always last 1/60 s, so deltaTime is that times timeScale; Unity measures
        /// each frame's real duration.
        /// </summary>
        public static float deltaTime => Engine.FrameSeconds * timeScale;
        public static float unscaledDeltaTime => Engine.FrameSeconds;
        public static float time => (float)Engine.scaledTime;
        public static float unscaledTime => (float)Engine.unscaledTime;
    }

    /// <summary>Int settings kept in memory; Save writes them all to prefs.txt in persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        internal static void Reload() => values = null;
    }

    public static class Application
    {
        /// <summary>GAME_DATA_DIR when set, else a folder in the user's local data.</summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("GAME_DATA_DIR") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "circular-runner");

        public static void LoadLevel(string name) => Engine.LoadScene(name);
        /// <summary>
        /// Only raises a flag for the host; Unity closes the player.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static KeyCode? keyDown;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Exact comparison; Unity's == counts vectors within a tiny distance as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        /// <summary>
        /// Holds the Euler angles exactly as given, with no wrapping, unlike Unity's quaternion,
        /// which stores x, y, z, w and gives angles back in 0 to 360.
        /// </summary>
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
        public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredType;
        public RequireComponent(Type type) { requiredType = type; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>Keeps what it plays: the clip with its playing and paused state, and the one-shots since the last Stop.</summary>
    public class AudioSource : Behaviour
    {
        bool playing, paused;
        public AudioClip clip;
        public float volume = 1f;
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public bool isPlaying => playing && !paused && enabled;
        public void Play() { playing = true; paused = false; }
        public void Pause() => paused = true;
        public void UnPause() => paused = false;
        public void Stop() { playing = false; oneShots.Clear(); }
        /// <summary>
        /// Nothing is heard: Play and PlayOneShot only record state, and volume changes nothing.
        /// </summary>
        public void PlayOneShot(AudioClip shot) => oneShots.Add(shot);
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer { }

    public class MeshRenderer : Renderer { }

    public class BoxCollider2D : Behaviour { }

    public class Animator : Behaviour { }
}
