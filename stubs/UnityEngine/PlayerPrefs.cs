// Stands in for Unity's engine: PlayerPrefs, kept between runs in a text file of one key=value a
// line, in the invariant culture, at the path in the environment variable PLAYERPREFS, else
// playerprefs.txt in the working folder. The file is read at first use and written at each Set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path).Where(line => line.Contains('=')))
                        {
                            int split = line.IndexOf('=');
                            values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                        }
                    }
                }
                return values;
            }
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(entry => entry.Key + "=" + entry.Value));
        }
    }
}
