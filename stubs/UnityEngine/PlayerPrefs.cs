// This project's own stand-in for UnityEngine.PlayerPrefs (not Unity's code): the preferences are kept
// in a JSON file under Application.persistentDataPath, written by Save() and when the game ends.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{

    public static partial class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;
        static bool dirty;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        /// <summary>
        /// Nothing here checks which thread is calling. Unity's PlayerPrefs methods, by contrast,
        /// throw when called off the main thread.
        /// </summary>
        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
                return store;
            }
        }

        static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }

        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; dirty = true; }
        public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; dirty = true; }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; dirty = true; }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Data.floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Data.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        public static void DeleteKey(string key) { Remove(key); dirty = true; }
        public static void DeleteAll() { store = new Store(); dirty = true; }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
            dirty = false;
        }

        /// <summary>At the end of a run: saves what changed and forgets the cache, so the next run reads the file.</summary>
        internal static void Unload()
        {
            if (dirty && store != null) Save();
            store = null;
            dirty = false;
        }
    }
}
