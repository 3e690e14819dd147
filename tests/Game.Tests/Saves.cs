using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

// Save files in a host's data folder, as the game writes them (JSON under save/<id>.sav; the newest one is loaded).
public static class Saves
{
    // A player past every tutorial, with what the test changes; written as the newest save.
    public static PlayerData Write(string dataFolder, Action<PlayerData> change = null)
    {
        PlayerData data = new PlayerData { CurrentGold = 50, LastSaveTime = DateTime.Now };
        data.capturedMobs["Skeleton"] = data.capturedMobs["Zombie"] = true;
        data.recruitedMobs["Skeleton"] = data.recruitedMobs["Zombie"] = true;
        for (int i = 1; i <= 14; i++)
        {
            data.tutorialsViewed[i] = true;
        }
        change?.Invoke(data);
        Directory.CreateDirectory(Path.Combine(dataFolder, "save"));
        File.WriteAllText(Path.Combine(dataFolder, "save", data.id + ".sav"), JsonConvert.SerializeObject(data));
        return data;
    }

    public static PlayerData Newest(string dataFolder)
    {
        return Directory.GetFiles(Path.Combine(dataFolder, "save"), "*.sav")
            .Select(f => JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(f)))
            .OrderByDescending(d => d.LastSaveTime).First();
    }
}
