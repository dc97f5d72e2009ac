// Stands in for UnityEngine.PlayerPrefs: a real key-value store (int, float or string per key) kept in the
// file PlayerPrefs.json in Application.persistentDataPath. It is read on first use and read again when
// persistentDataPath changes; Save() (and quitting) writes it. A Get of a key holding another type answers
// the default, as Unity does.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static Dictionary<string, object> s_Values;
        static string s_LoadedFrom;

        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");

        /// <summary>Writes every key to the file, creating the folder if needed.</summary>
        public static void Save()
        {
            Dictionary<string, object> values = Values();
            Directory.CreateDirectory(s_LoadedFrom);
            using (var stream = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, object> kv in values)
                    {
                        w.WriteStartObject(kv.Key);
                        switch (kv.Value)
                        {
                            case int i: w.WriteNumber("int", i); break;
                            case float f: w.WriteString("float", f.ToString("R", CultureInfo.InvariantCulture)); break;
                            default: w.WriteString("string", (string)kv.Value); break;
                        }
                        w.WriteEndObject();
                    }
                    w.WriteEndObject();
                }
                File.WriteAllBytes(Path.Combine(s_LoadedFrom, FileName), stream.ToArray());
            }
        }

        /// <summary>Forgets what is in memory; the next use reads the file again (PlayerLoop.Reset).</summary>
        internal static void Unload()
        {
            s_Values = null;
            s_LoadedFrom = null;
        }

        static T Get<T>(string key, T defaultValue) =>
            Values().TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        static void Set(string key, object value) => Values()[key] = value;

        static Dictionary<string, object> Values()
        {
            string dir = Application.persistentDataPath;
            if (s_Values != null && s_LoadedFrom == dir)
                return s_Values;
            s_Values = new Dictionary<string, object>();
            s_LoadedFrom = dir;
            string path = Path.Combine(dir, FileName);
            if (!File.Exists(path))
                return s_Values;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllBytes(path)))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    foreach (JsonProperty typed in p.Value.EnumerateObject())
                    {
                        switch (typed.Name)
                        {
                            case "int": s_Values[p.Name] = typed.Value.GetInt32(); break;
                            case "float": s_Values[p.Name] = float.Parse(typed.Value.GetString(), CultureInfo.InvariantCulture); break;
                            case "string": s_Values[p.Name] = typed.Value.GetString(); break;
                        }
                    }
                }
            }
            return s_Values;
        }
    }
}
