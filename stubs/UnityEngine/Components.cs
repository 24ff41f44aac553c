// Stand-in for the game engine, not the real one: saved settings, the components the scripts use
// (nothing plays, sounds or is drawn; a collider is a circle), the UI texts and scene loading.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in memory and, once a file is named, read from it and written back on each change.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) => Set(key, null);
        public static void DeleteAll() => prefs.Clear();

        public static void UseFile(string path)
        {
            file = path;
            prefs.Clear();
            if (File.Exists(path))
                foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
                    prefs[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
        }

        static void Set(string key, object value)
        {
            if (value == null)
                prefs.Remove(key);
            else
                prefs[key] = value;
            if (file != null)
                File.WriteAllLines(file, prefs.Select(p => p.Key + (p.Value is int ? "\tint\t" : "\tstring\t") + p.Value));
        }
    }

    public class Animator : Component
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>The state last played.</summary>
        public string state { get; private set; }

        /// <summary>
        /// Only records the name; no state runs in this stub, unlike Unity, where the animator
        /// switches to that state.
        /// </summary>
        public void Play(string stateName) => state = stateName;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object value) ? (int)value : 0;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }
    }

    public class Animation : Component
    {
        /// <summary>
        /// An empty body: this stub plays nothing, unlike Unity, where Play starts the object's
        /// default animation clip.
        /// </summary>
        public void Play() { }
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        /// <summary>
        /// An empty body: no sound plays in this stub, unlike Unity, where Play starts the source's
        /// clip.
        /// </summary>
        public void Play() { }
    }

    public class ParticleSystem : Component
    {
        public float startSize;
    }

    public class SpriteRenderer : Component
    {
        public Color32 color;
    }

    /// <summary>A circle of the given radius around the object's position.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color32 color;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Component
    {
        public Color32 color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
    }
}
