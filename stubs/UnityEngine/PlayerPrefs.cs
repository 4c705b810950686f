// Stand-in for the Unity engine (UnityEngine): PlayerPrefs. Kept in one file, ~/.unity_standin_playerprefs or
// the file the environment variable PLAYERPREFS_FILE names; written on every change so values survive a restart.
// One entry a line: type (i, f, s), key, value, tab-separated, with \\ \t \n \r escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object gate = new object();
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            // Engine.Reset: read the file again (a test may point PLAYERPREFS_FILE elsewhere first).
            Engine.OnReset += () => { lock (gate) path = null; };
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static void DeleteKey(string key)
        {
            lock (gate) { Load(); if (values.Remove(key)) Write(); }
        }

        // Every change is already on disk.
        public static void Save() { }

        // A value stored as another type reads as the default, as in Unity.
        static T Get<T>(string key, T defaultValue)
        {
            lock (gate)
            {
                Load();
                object v;
                return key != null && values.TryGetValue(key, out v) && v is T t ? t : defaultValue;
            }
        }

        static void Set(string key, object value)
        {
            if (key == null) return;
            lock (gate) { Load(); values[key] = value; Write(); }
        }

        static string FilePath()
        {
            string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
            if (!string.IsNullOrEmpty(p)) return p;
            string home = Environment.GetEnvironmentVariable("HOME");
            if (string.IsNullOrEmpty(home)) home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return Path.Combine(home, ".unity_standin_playerprefs");
        }

        /// <summary>
        /// Reads the file only on the first access after start or after an Engine reset, while path
        /// is null; later calls use the cached values, so changes made to the file by another
        /// process are not seen. Lines without exactly three tab-separated fields, unknown type
        /// tags and unparsable numbers are skipped, and a read error only logs a warning and keeps
        /// the entries read so far.
        /// </summary>
        static void Load()
        {
            if (path != null) return;
            path = FilePath();
            values.Clear();
            if (!File.Exists(path)) return;
            try
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[1]), text = Unescape(parts[2]);
                    switch (parts[0])
                    {
                        case "i": int i; if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i; break;
                        case "f": float f; if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) values[key] = f; break;
                        case "s": values[key] = text; break;
                    }
                }
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message); }
        }

        /// <summary>
        /// Every change rewrites the whole store: the text goes to a temporary file named with the
        /// process id, which is then moved over the file. A failed write only logs a warning, and
        /// the value stays set in memory.
        /// </summary>
        static void Write()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values)
            {
                string type, text;
                if (kv.Value is int i) { type = "i"; text = i.ToString(CultureInfo.InvariantCulture); }
                else if (kv.Value is float f) { type = "f"; text = f.ToString("R", CultureInfo.InvariantCulture); }
                else { type = "s"; text = (string)kv.Value; }
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                string temp = path + "." + Environment.ProcessId + ".tmp";
                File.WriteAllText(temp, sb.ToString(), new UTF8Encoding(false));
                File.Move(temp, path, true);
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot write " + path + ": " + e.Message); }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 == s.Length) { sb.Append(c); continue; }
                char n = s[++i];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return sb.ToString();
        }
    }
}
