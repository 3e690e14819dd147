using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xunit;

[Collection("In-process engine")]
public class DataAndSaveTests
{
    [Fact]
    public void DataLoadsWhole()
    {
        Repository repo = InProcess.StartGame(InProcess.NewFolder());

        Assert.Equal(82, repo.AllQuests.Count);
        Assert.Equal(new[] { "Pyramid", "Thicket", "Jail", "Clockwork Ruins", "Sewers", "Hell", "Pagoda", "Vault", "Mage Tower", "Gallery" },
            Enumerable.Range(1, 10).Select(i => repo.GetDungeonByIndex(i).DungeonName));
        Assert.NotNull(repo.GetDungeonByIndex(11));
        Assert.All(repo.DungeonTemplates.Values.Where(d => d.DungeonIndex <= 10), d => Assert.NotNull(d.specialsRollChart));
        Assert.All(repo.GetAllMobTeams(), team => Assert.All(Enumerable.Range(0, 4).Select(team.GetMobAt).Where(m => !string.IsNullOrEmpty(m)),
            mob => repo.GetMobByName(mob)));
        Assert.True(repo.GetDungeonByName("Pyramid").IsUnlocked);
        Assert.False(repo.GetDungeonByName("Thicket").IsUnlocked);
    }

    [Fact]
    public void FreshPlayerIsSavedAndFoundAgainAsTheNewestOfSeveralSaves()
    {
        string folder = InProcess.NewFolder();
        InProcess.StartGame(folder);
        PlayerData fresh = ThePlayer.Get().data;
        Assert.Equal(50, fresh.CurrentGold);
        Assert.True(fresh.recruitedMobs.ContainsKey("Skeleton"));

        PlayerData older = new PlayerData { CurrentGold = 7, LastSaveTime = fresh.LastSaveTime.AddDays(-1) };
        File.WriteAllText(Path.Combine(folder, "save", older.id + ".sav"), JsonConvert.SerializeObject(older));
        File.WriteAllText(Path.Combine(folder, "save", "notes.txt"), "not a save");

        InProcess.StartGame(folder);
        Assert.Equal(fresh.id, ThePlayer.Get().data.id);
        Assert.Equal(50, ThePlayer.Get().data.CurrentGold);
        Assert.Equal(2, SaveGameManager.Get().GetAllSaveGames().Count);
    }

    [Fact]
    public void CurrencyIsGainedSpentAndRefusedWhenItCannotBeAfforded()
    {
        string folder = InProcess.NewFolder();
        InProcess.StartGame(folder);
        ThePlayer player = ThePlayer.Get();
        player.AddCurrency(10, 3, 4, 2);
        Assert.True(player.CanAfford(60, 4, 3, 2));
        Assert.False(player.CanAfford(61, 0, 0, 0));
        Assert.False(player.CanAfford(0, 5, 0, 0));

        player.RemoveCurrency(20, 4, 3, 2);
        PlayerData saved = JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(Path.Combine(folder, "save", player.data.id + ".sav")));
        Assert.Equal(new[] { 40, 0, 0, 0 }, new[] { saved.CurrentGold, saved.CurrentPower, saved.CurrentThought, saved.CurrentDust });
    }

    [Fact]
    public void CompletedQuestStaysCompleteAfterAReload()
    {
        string folder = InProcess.NewFolder();
        InProcess.StartGame(folder);
        ThePlayer.Get().data.completedQuests[1] = true;
        ThePlayer.Get().Flush();

        Repository repo = InProcess.StartGame(folder);
        Assert.True(repo.GetQuestByIndex(1).IsQuestComplete());
        Assert.False(repo.GetQuestByIndex(2).IsQuestComplete());
        Assert.Equal(repo.StanUnlockQuestID == 1, repo.IsThisRoomUnlocked("Stan"));
    }

    [Fact]
    public void ReloadingToAnotherSaveCompilesItsWeaponsAfresh()
    {
        InProcess.StartGame(InProcess.NewFolder());
        ThePlayer player = ThePlayer.Get();
        string plain = player.GetVisualLevelFor(TileType.Sword);
        player.data.tileUpgrades["BMajor3"] = true;
        player.data.tileUpgrades["SMajor3"] = true;
        player.CompileSword();
        player.CompileStaff();
        Assert.NotEqual(plain, player.GetVisualLevelFor(TileType.Sword));

        player.ReloadTo(new PlayerData());
        Assert.Equal(plain, player.GetVisualLevelFor(TileType.Sword));
        Assert.Equal(plain, player.GetVisualLevelFor(TileType.Staff));
    }
}
