// Stand-in of Unity's engine (UnityEngine), not Unity itself: application, device, time, logging,
// PlayerPrefs and Resources. PlayerPrefs live in PlayerPrefs.json in the working folder, loaded at
// first use and written by Save; Resources are read from the Resources folder beside the assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        ChineseTraditional,
        English,
        Japanese,
        Unknown
    }

    public static class Application
    {
        /// <summary>
        /// The device's network state, set by the host.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static bool isPlaying
        {
            get { return true; }
        }

        public static int loadedLevel
        {
            get { return PlayerLoop.loadedLevel; }
        }

        /// <summary>
        /// The machine's language, from LANG.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Read from the host's LANG variable, whereas Unity asks the operating system.
                // Anything not starting with en, ja or zh gives Unknown.
                var lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("en"))
                {
                    return SystemLanguage.English;
                }
                if (lang.StartsWith("ja"))
                {
                    return SystemLanguage.Japanese;
                }
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK"))
                {
                    return SystemLanguage.ChineseTraditional;
                }
                return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// The load takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            PlayerLoop.levelToLoad = index;
        }

        public static void LoadLevel(string name)
        {
            int index = PlayerLoop.scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogWarning("Scene '" + name + "' couldn't be loaded");
                return;
            }
            LoadLevel(index);
        }
    }

    /// <summary>
    /// The device's screen, set by the host.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// Plain writable fields here, so the host can set them; in Unity these are read-only
        /// properties reporting the real screen.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.json";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        /// <summary>
        /// A value is kept with its type, and reads as the default under another type.
        /// </summary>
        static string Get(string key, string type)
        {
            string value;
            return Prefs.TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(2) : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            var value = Get(key, "i:");
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            var value = Get(key, "f:");
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Prefs[key] = "f:" + value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, "s:") ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = "s:" + value;
        }

        public static void DeleteKey(string key)
        {
            Prefs.Remove(key);
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            // Nothing reaches the file unless Save is called; Unity also writes preferences when
            // the application quits.
            File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads Resources/path with any extension; only text assets are served.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = Directory.GetFiles(dir, path + ".*").FirstOrDefault();
            // Any type other than TextAsset gives null here, while Unity also loads sprites, clips
            // and other assets.
            if (file == null || typeof(T) != typeof(TextAsset))
            {
                return null;
            }
            return new TextAsset(File.ReadAllText(file)) { name = path } as T;
        }
    }
}
