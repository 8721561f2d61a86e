// Stand-in for the Unity engine's static services (Time, Random, Input, Application, PlayerPrefs) and
// its plain components (Sprite, AudioClip, AudioSource, SpriteRenderer, Camera): not Unity, only the
// members that the game's scripts and the example call. Sounds are printed, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>Every frame lasts 0.02 s, scaled by timeScale.</summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();
        /// <summary>The upper bound is left out.</summary>
        public static int Range(int min, int max) { return max > min ? numbers.Next(min, max) : min; }
    }

    public enum KeyCode { None, Space }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static bool MouseHeld;

        public static bool GetKey(KeyCode key) { return HeldKeys.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
    }

    public enum SystemLanguage { English, Russian, Unknown }

    public static class Application
    {
        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void LoadLevel(int index) { Host.pendingLevel = index; }

        /// <summary>From the current culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string code = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                return code == "ru" ? SystemLanguage.Russian : code == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }
    }

    /// <summary>Written through to a plain text file, one "key type value" line each.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                values[parts[0]] = parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)int.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { values[key] = value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + (pair.Value is float ? "float" : "int") + "\t" +
                Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { Console.WriteLine("sound: " + clip.name + " (playing)"); }
        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("sound: " + oneShot.name); }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
