/*
 * Implements IDataService by keeping every value in Unity's PlayerPrefs under the caller's key.
 * Longs are stored as decimal strings, bools as the ints 1 or 0, and objects as JSON through
 * JsonUtility, so each typed getter only reads back what its matching setter wrote. Writes stay in
 * PlayerPrefs until Save flushes them, Clear erases every key, and Load only writes a log line.
 */
using Acme.Cloud.DataService.Interfaces;
using UnityEngine;

namespace Acme.Cloud.DataService
{
    public class MockDataService : IDataService
    {
        public MockDataService() {
        }

        /// <summary>
        /// The default is used only when the key is absent; a key that exists but holds non-numeric
        /// text, such as "abc", yields 0 through the overload below.
        /// </summary>
        public long GetLong(string key, long defaultValue)
        {
            if (Has(key))
            {
                return GetLong(key);
            }

            return defaultValue;
        }
        
        /// <summary>
        /// A missing key reads back as an empty string, which fails TryParse and gives 0; a stored
        /// "42" gives 42.
        /// </summary>
        public long GetLong(string key)
        {
            var val = GetString(key);
            long result = 0;
            
            if (long.TryParse(val, out result))
            {
                return result;
            }

            return 0;
        }
        
        /// <summary>
        /// Stored as text so values outside the int range, such as 5000000000, keep every digit.
        /// </summary>
        public void SetLong(string key, long value)
        {
            SetString(key, value.ToString());
        }

        public void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public bool Has(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public void SetObject<T>(string key, T value)
        {
            var json = JsonUtility.ToJson(value);
            PlayerPrefs.SetString(key, json);
        }

        /// <summary>
        /// An empty stored string returns the default rather than being handed to the JSON parser.
        /// </summary>
        public T GetObject<T>(string key, T defaultValue)
        {
            if (!this.Has(key))
            {
                return defaultValue;
            }

            var json = this.GetString(key);
            if (string.IsNullOrEmpty(json))
            {
                return defaultValue;
            }

            return JsonUtility.FromJson<T>(json);
        }


        public T GetObject<T>(string key)
        {
            if (!this.Has(key))
            {
                return default(T);
            }


            var json = this.GetString(key);
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }

            return JsonUtility.FromJson<T>(json);
        }




        public void Load()
        {
            Debug.Log("Load");

        }

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public int GetInt(string key) {
            return PlayerPrefs.GetInt(key);
        }

        public void Delete(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        public void Save()
        {
            PlayerPrefs.Save();
        }
        
        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public string GetString(string key)
        {
            return PlayerPrefs.GetString(key);
        }

        /// <summary>
        /// GetBool treats only exactly 1 as true, so an int such as 2 written under the same key by
        /// SetInt reads back false.
        /// </summary>
        public void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        /// <summary>
        /// A missing key reads as 0 and therefore as false.
        /// </summary>
        public bool GetBool(string key)
        {
            return PlayerPrefs.GetInt(key) == 1; 
        }

        public float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public float GetFloat(string key)
        {
            return PlayerPrefs.GetFloat(key);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public void Clear()
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
