// Stands in for the Unity engine: PlayerPrefs kept in PlayerPrefs.txt in the working directory, one
// "key<TAB>value" line each, so that values outlast a run as they do on a device.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FILE_NAME = "PlayerPrefs.txt";

        private static Dictionary<string, int> _values;

        /// <summary>
        /// Read from the file on first use.
        /// </summary>
        private static Dictionary<string, int> Values
        {
            get
            {
                if (_values != null)
                {
                    return _values;
                }
                _values = new Dictionary<string, int>();
                if (File.Exists(FILE_NAME))
                {
                    foreach (string line in File.ReadAllLines(FILE_NAME))
                    {
                        int tab = line.LastIndexOf('\t');
                        _values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                    }
                }
                return _values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            Values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FILE_NAME, lines);
        }
    }
}
