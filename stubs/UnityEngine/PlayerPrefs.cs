// Stand-in for UnityEngine.PlayerPrefs (Unity engine): a real key/value file, PlayerPrefs.txt, in the data folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"), lines);
        }
    }
}
