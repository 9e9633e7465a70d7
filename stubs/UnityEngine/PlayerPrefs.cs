// Stand-in for Unity's PlayerPrefs: int, float and string values by key, kept in memory and
// stored as JSON in a file under Application.persistentDataPath, so they survive a restart.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        // Loads the file on first use after a start or a Reload.
        private static Store Data
        {
            get
            {
                if (store == null)
                {
                    store = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) ?? new Store()
                        : new Store();
                }
                return store;
            }
        }

        /// <summary>The stand-in's own: drops the in-memory values so the next read comes from
        /// the file, as after a restart of the game.</summary>
        public static void Reload() { store = null; }

        public static int GetInt(string key) => Data.ints.TryGetValue(key, out int v) ? v : 0;

        public static float GetFloat(string key) => Data.floats.TryGetValue(key, out float v) ? v : 0f;

        public static string GetString(string key) => Data.strings.TryGetValue(key, out string v) ? v : "";

        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Save(); }

        public static bool HasKey(string key) =>
            Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);

        public static void DeleteAll() { store = new Store(); Save(); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }

        // A key holds one type at a time.
        private static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }
    }
}
