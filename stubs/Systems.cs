// Stand-in for UnityEngine's device and player statics (Unity can't be had here): Screen, Time,
// Input, Application, QualitySettings and PlayerPrefs, with the members that the scripts call.
// The host sets what a device would report (screen size, platform, keys, axes, touches), and
// Application records the level asked for and quitting. PlayerPrefs keeps its int, float and
// string values in a plain file, one "key<TAB>type<TAB>value" line each, at PlayerPrefs.path.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Device and player state sits in public static fields that the host sets directly.
    /// PlayerPrefs reads its file on first use and again after the path changes, and rewrites the
    /// whole file on every set.
    /// </summary>
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Escape, C, M, LeftArrow, RightArrow
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // Key downs and touches last one frame; axes hold until the host changes them.
    public static class Input
    {
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis the host never set reads 0 here, whereas Unity throws ArgumentException for
            // an axis that is not set up.
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer, Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string levelAsked;
        public static bool quit;

        public static void LoadLevel(string name) { levelAsked = name; }
        public static void LoadLevelAsync(string levelName) { levelAsked = levelName; }

        public static void Quit()
        {
            quit = true;
            Engine.events.Add("quit");
        }
    }

    public enum QualityLevel
    {
        Fastest, Fast, Simple, Good, Beautiful, Fantastic
    }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Fantastic;
    }

    public static class PlayerPrefs
    {
        private static string file = "PlayerPrefs.txt";
        private static Dictionary<string, object> values;

        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(file))
                    {
                        foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')))
                        {
                            values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : 0;
        }

        public static float GetFloat(string key)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : 0f;
        }

        public static string GetString(string key)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        private static void Set(string key, object value)
        {
            // Each set writes to disk at once, whereas Unity keeps prefs in memory until Save or
            // quitting.
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", p.Value)));
        }
    }
}
