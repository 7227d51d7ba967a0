/*
 * Stores one language's texts by key, together with an id and a display name; a lookup of a
 * missing key logs a warning and returns the key, and a numbered lookup picks one of the
 * comma-separated forms.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SimpleLocalization.Models
{
    public class SlLanguage
    {
        private readonly Dictionary<string, string> _data = new Dictionary<string, string>();

        public SlLanguage(string id, string name = null)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public List<string> GetKeys()
        {
            var result = new List<string>();
            foreach (var key in _data.Keys)
            {
                result.Add(key);
            }
            return result;
        }

        public string GetValue(string key)
        {
            if (!_data.ContainsKey(key))
            {
                Debug.LogWarning("Language " + Id + " doesn't contain key " + key);
                return key;
            }
            return _data[key];
        }

        public string GetValue(string key, int number)
        {
            if (!_data.ContainsKey(key))
            {
                Debug.LogWarning("Language " + Id + " doesn't contain key " + key);
                return key;
            }
            // A value with no commas yields one form, which is returned for every number.
            string[] values = _data[key].Split(',');
            int n = number % 100;
            int n2 = n % 10;
            // The last two digits choose the form: 5 to 20, or a last digit of 0 or 5 to 9, gives
            // index 0; a last digit of 1 gives index 1; 2 to 4 gives index 2 when that form
            // exists, else index 0. For example 21 gives 1, 12 gives 0 and 103 gives 2; negative
            // numbers use absolute values.
            if (values.Length == 1 || Mathf.Abs(n2) == 0 || (Mathf.Abs(n) >= 5 && Mathf.Abs(n) < 21))
            {
                return values[0];
            }
            if (Mathf.Abs(n2) == 1 && values.Length > 1)
            {
                return values[1];
            }
            if (Mathf.Abs(n2) > 1 && Mathf.Abs(n2) < 5 && values.Length > 2)
            {
                return values[2];
            }
            return values[0];
        }

        public void SetValue(string key, string value)
        {
            if (!_data.ContainsKey(key))
            {
                _data.Add(key, value);
                return;
            }
            _data[key] = value;
        }

        public void RemoveKey(string key)
        {
            if (!_data.ContainsKey(key))
            {
                return;
            }
            _data.Remove(key);
        }
    }
}
