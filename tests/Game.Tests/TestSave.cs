using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

// A player's save (PlayerData's JSON; fields left out keep PlayerData's defaults) written before the host starts, and the newest one read after.
public static class TestSave
{
    public static void Write(HostProcess host, JObject data)
    {
        data["id"] ??= "test-player";
        data["LastSaveTime"] = new DateTime(2030, 1, 1);
        Directory.CreateDirectory(Path.Combine(host.DataFolder, "save"));
        File.WriteAllText(Path.Combine(host.DataFolder, "save", data["id"] + ".sav"), data.ToString());
    }

    public static JObject Latest(HostProcess host)
    {
        return host.Saves.Select(file => JObject.Parse(File.ReadAllText(file))).OrderBy(save => (DateTime)save["LastSaveTime"]).Last();
    }

    // Tutorials 1..last marked done.
    public static JObject TutorialsDone(int last)
    {
        return new JObject(Enumerable.Range(1, last).Select(i => new JProperty(i.ToString(), true)));
    }
}
