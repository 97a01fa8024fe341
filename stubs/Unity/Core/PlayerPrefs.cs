// Stand-in for Unity's UnityEngine.PlayerPrefs: an in-memory dictionary, written to a JSON file on Save() when FilePath is set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string filePath;

        /// <summary>File the prefs are loaded from (when set) and saved to by Save(); null (default) keeps them in memory only.</summary>
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value; values.Clear();
                if (value == null || !File.Exists(value)) return;
                try
                {
                    using var doc = JsonDocument.Parse(File.ReadAllText(value));
                    foreach (var p in doc.RootElement.EnumerateObject())
                        values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                            : p.Value.TryGetInt32(out var i) ? i : (object)p.Value.GetSingle();
                }
                catch (Exception e) { Debug.LogWarning($"PlayerPrefs: cannot read {value}: {e.Message}"); }
            }
        }

        public static void SetInt(string key, int value) { lock (values) values[key] = value; }
        public static void SetString(string key, string value) { lock (values) values[key] = value ?? ""; }
        public static int GetInt(string key, int defaultValue = 0) { lock (values) return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { lock (values) return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { lock (values) return values.ContainsKey(key); }
        public static void DeleteAll() { lock (values) values.Clear(); }
        /// <summary>
        /// Nothing is written unless Save is called with FilePath set, whereas Unity also writes
        /// the prefs to disk when the application quits.
        /// </summary>
        public static void Save()
        {
            if (filePath == null) return;
            lock (values) File.WriteAllText(filePath, JsonSerializer.Serialize(values));
        }
    }
}
