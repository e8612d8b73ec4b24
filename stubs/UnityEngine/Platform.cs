// Stand-in for the Unity engine's platform services (PlayerPrefs, Input, Application, Social,
// SocialPlatforms, SceneManagement). PlayerPrefs keeps its values in a file in the working folder;
// the host presses keys and switches the network. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        /// <summary>The file the values are kept in; the host may point it elsewhere.</summary>
        public static string path
        {
            get => file;
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t', 3);
                values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : parts[0] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            File.WriteAllLines(path, values.Select(pair => (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object value) && value is int number ? number : 0;

        public static float GetFloat(string key) => Values.TryGetValue(key, out object value) && value is float number ? number : 0f;

        public static string GetString(string key) => Values.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetFloat(string key, float value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(path);
        }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>The host presses a key; GetKeyDown answers true for it in the next step.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        /// <summary>The phone's network; the host switches it.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Named by the scripts' usings only; the start builds the one scene.</summary>
    public static class SceneManager
    {
    }
}
