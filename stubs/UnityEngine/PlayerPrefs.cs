// Stand-in for Unity's PlayerPrefs: values kept in prefs.json, read at first use and written by
// Save, in the folder of SURVIVAL_PREFS_DIR, else ~/.local/share/survival.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static JObject _values;

        private static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("SURVIVAL_PREFS_DIR");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "survival");
                }

                return folder;
            }
        }

        private static string FilePath => Path.Combine(Folder, "prefs.json");

        private static JObject Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();
                }

                return _values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key) => Values.Remove(key);

        public static void DeleteAll() => Values.RemoveAll();

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void SetString(string key, string value) => Values[key] = value;

        /// <summary>
        /// A missing key, or one stored with another type, gives the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var token) && token.Type == JTokenType.Integer ? token.Value<int>() : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out var token) && token.Type == JTokenType.Float ? token.Value<float>() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var token) && token.Type == JTokenType.String ? token.Value<string>() : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FilePath, Values.ToString(Formatting.Indented));
        }

        /// <summary>
        /// Drops the values held in memory; the next use reads the file again.
        /// </summary>
        internal static void Forget()
        {
            _values = null;
        }
    }
}
