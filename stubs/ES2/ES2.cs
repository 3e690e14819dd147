// Stand-in for Easy Save 2 (save plug-in): values saved as plain text files under the data folder (Application.persistentDataPath).
using System;
using System.IO;
using UnityEngine;

public class ES2
{
    public static void Save<T>(T param, string identifier)
    {
        string path = PathOf(identifier);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, Convert.ToString(param));
    }

    public static T Load<T>(string identifier)
    {
        return (T)Convert.ChangeType(File.ReadAllText(PathOf(identifier)), typeof(T));
    }

    public static bool Exists(string path)
    {
        return File.Exists(PathOf(path)) || Directory.Exists(PathOf(path));
    }

    // Bare file names, as Easy Save gives them.
    public static string[] GetFiles(string path)
    {
        return Array.ConvertAll(Directory.GetFiles(PathOf(path)), Path.GetFileName);
    }

    private static string PathOf(string identifier)
    {
        return Path.Combine(Application.persistentDataPath, identifier);
    }
}
