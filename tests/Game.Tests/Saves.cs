using System;
using System.IO;
using Newtonsoft.Json;

// Save files for tests: a player past every tutorial (1..14), changed by the test, written as the newest save of the data folder.
public static class Saves
{
    // From the title of a saved game: Continue, wait for the camera to lower, wake the character.
    public const string Wake = "wait 1; tap StartButton; wait 4; tap Character; wait 2; ";

    public static PlayerData Write(string dataFolder, Action<PlayerData> change = null)
    {
        PlayerData data = new PlayerData { LastSaveTime = DateTime.Now, CurrentGold = 50 };
        data.capturedMobs["Skeleton"] = data.recruitedMobs["Skeleton"] = true;
        data.capturedMobs["Zombie"] = data.recruitedMobs["Zombie"] = true;
        for (int i = 1; i <= 14; i++)
        {
            data.tutorialsViewed[i] = true;
        }
        change?.Invoke(data);
        Directory.CreateDirectory(Path.Combine(dataFolder, "save"));
        File.WriteAllText(Path.Combine(dataFolder, "save", data.id + ".sav"), JsonConvert.SerializeObject(data));
        return data;
    }

    // Marks quests done (e.g. a room's unlock quest).
    public static void Complete(this PlayerData data, params int[] quests)
    {
        foreach (int quest in quests)
        {
            data.completedQuests[quest] = true;
        }
    }

    // The newest save the host wrote.
    public static PlayerData Read(HostProcess host)
    {
        PlayerData newest = null;
        foreach (string file in host.Saves)
        {
            PlayerData data = JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(file));
            if (newest == null || data.LastSaveTime > newest.LastSaveTime)
            {
                newest = data;
            }
        }
        return newest;
    }

    // The written player's save as the host left it (a reset may write another save first).
    public static PlayerData Read(HostProcess host, PlayerData written)
    {
        return JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(Path.Combine(host.DataFolder, "save", written.id + ".sav")));
    }

    // What each `show` printed, in order (with the host's remarks up to the next show).
    public static string[] Shows(string output)
    {
        return output.Split("scene: ")[1..];
    }
}
