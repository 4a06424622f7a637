// Stand-in for the Unity engine: application, screen, device, time, input, logging, random numbers
// and PlayerPrefs, as the player sets them (a 1280x720 desktop player with scripted clicks).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
    }

    public static class Application
    {
        public static bool runInBackground;

        /// <summary>
        /// Always the Windows player in this stub; Unity reports the platform it actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

        /// <summary>
        /// Always English here, unlike Unity, which reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static void LoadLevel(string name) { Player.RequestLoad(name); }

        public static void Quit() { Player.RequestQuit(); }
    }

    public static class Screen
    {
        public static int sleepTimeout;

        public static int width { get { return 1280; } }

        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandInPC"; } }

        public static string deviceUniqueIdentifier { get { return "standin0000000000000000000000000001"; } }
    }

    public static class Time
    {
        public static float deltaTime { get { return Player.DeltaTime; } }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static bool multiTouchEnabled;

        /// <summary>
        /// No touches ever in this stub, so touch input never fires; Unity counts the fingers that
        /// are down.
        /// </summary>
        public static int touchCount { get { return 0; } }

        public static Touch[] touches { get { return new Touch[0]; } }

        public static bool GetMouseButton(int button) { return button == 0 && Player.ClickThisFrame; }

        /// <summary>
        /// True on a scripted click's frame, as GetMouseButton is; Unity gives true only on the
        /// frame the button is released.
        /// </summary>
        public static bool GetMouseButtonUp(int button) { return button == 0 && Player.ClickThisFrame; }

        /// <summary>
        /// Empty in this stub; Unity resets the input axes to zero.
        /// </summary>
        public static void ResetInputAxes() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
    }

    public static class Random
    {
        internal static System.Random lRandom = new System.Random();

        /// <summary>
        /// The range is [0, 1) here, from NextDouble; Unity's value can also be exactly 1.
        /// </summary>
        public static float value { get { return (float)lRandom.NextDouble(); } }
    }

    // Kept in Player.PrefsFile, a line a key: KIND TAB KEY TAB VALUE, KIND i or s; backslash,
    // tab, carriage return and newline are escaped in keys and values.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> lPrefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (lPrefs == null)
                    Reload();
                return lPrefs;
            }
        }

        internal static void Reload()
        {
            lPrefs = new Dictionary<string, object>();
            string file = Player.PrefsFile;
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                    continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                if (parts[0] == "i")
                    lPrefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else
                    lPrefs[key] = value;
            }
        }

        internal static void Forget() { lPrefs = null; }

        public static void Save()
        {
            if (lPrefs == null)
                return;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in lPrefs)
            {
                string kind = kv.Value is int ? "i" : "s";
                string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(Player.PrefsFile, sb.ToString(), new UTF8Encoding(false));
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n);
                }
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static void DeleteKey(string key) { Prefs.Remove(key); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Prefs[key] = value; }

        public static void SetString(string key, string value) { Prefs[key] = value ?? ""; }
    }
}
