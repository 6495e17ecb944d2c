// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, small saved settings, kept in the file
// <persistentDataPath>/PlayerPrefs.json (written on every change, read again when the data folder changes).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        static Store store;
        static string folder;

        static string FilePath => Path.Combine(folder, "PlayerPrefs.json");

        static Store Data
        {
            get
            {
                string dir = Host.PersistentDataPath;
                if (store != null && folder == dir) return store;
                folder = dir;
                store = null;
                if (File.Exists(FilePath))
                {
                    try { store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), options); }
                    catch (JsonException) { }
                }
                return store ??= new Store();
            }
        }

        static void Write(Store d)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(d, options));
        }

        static Store Without(string key)
        {
            Store d = Data;
            d.Ints.Remove(key);
            d.Floats.Remove(key);
            d.Strings.Remove(key);
            return d;
        }

        /// <summary>
        /// Each Set first drops the key from all three tables, so a key holds one value of one
        /// type, as in Unity. Unity also offers Save, DeleteKey and DeleteAll, which this stub
        /// lacks.
        /// </summary>
        public static void SetInt(string key, int value) { Store d = Without(key); d.Ints[key] = value; Write(d); }
        public static void SetFloat(string key, float value) { Store d = Without(key); d.Floats[key] = value; Write(d); }
        public static void SetString(string key, string value) { Store d = Without(key); d.Strings[key] = value; Write(d); }

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.Floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static bool HasKey(string key)
        {
            Store d = Data;
            return d.Ints.ContainsKey(key) || d.Floats.ContainsKey(key) || d.Strings.ContainsKey(key);
        }

        internal static void Forget()
        {
            store = null;
            folder = null;
        }
    }
}
