// Stand-in for Unity's engine services (UnityEngine): time, input, random numbers, application,
// device, PlayerPrefs kept in a file, audio with clip lengths, and particle settings.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool back, backNow;
        /// <summary>
        /// The key argument is ignored and any key reads the back press, unlike Unity, which checks
        /// each key code on its own.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return backNow; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int seed { set { rng = new System.Random(value); } }
        public static int Range(int min, int max) { return rng.Next(min, max); }
    }

    public static class Application
    {
        internal static string pendingLevel;
        internal static bool quit;
        public static void LoadLevel(string level) { pendingLevel = level; }
        public static void OpenURL(string url) { System.Console.WriteLine("OpenURL " + url); }
        public static void Quit() { quit = true; System.Console.WriteLine("Application.Quit"); }
    }

    public static class Handheld
    {
        public static void Vibrate() { System.Console.WriteLine("Vibrate"); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen { public static int sleepTimeout; }

    /// <summary>Preferences written through to a file, one "key\tvalue" line each.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        static string Get(string key) { string v; return values.TryGetValue(key, out v) ? v : null; }

        static void Set(string key, string value)
        {
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            if (file != null) File.WriteAllLines(file, lines);
        }

        public static int GetInt(string key) { int v; int.TryParse(Get(key), out v); return v; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static float GetFloat(string key)
        {
            float v; float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v); return v;
        }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return Get(key) ?? string.Empty; }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    /// <summary>A blank clip: a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing; it is playing from Play until its clip's length has passed, unless looping.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        float vol = 1f, started;
        bool playing;

        public float volume { get { return vol; } set { vol = System.Math.Clamp(value, 0f, 1f); } }

        public bool isPlaying
        {
            // Pitch is ignored here, unlike Unity, where a higher pitch plays a clip faster and
            // ends it sooner.
            get { return playing && clip != null && (loop || Time.realtimeSinceStartup - started < clip.length); }
        }

        public void Play() { playing = true; started = Time.realtimeSinceStartup; }
        public void Pause() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        public float startSpeed, emissionRate, startLifetime;
    }
}
