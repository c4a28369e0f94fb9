// Stands in for Unity's PlayerPrefs: kept in memory; Save writes key=value lines to a file in the working directory.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public const string FILE = "PlayerPrefs.txt";

        // what was saved before is read back at start
        static Dictionary<string, int> prefs = File.Exists(FILE)
            ? File.ReadAllLines(FILE).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return prefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FILE, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }
}
