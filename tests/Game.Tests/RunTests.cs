using System.Collections.Generic;
using System.Linq;
using Xunit;

// The dungeon run, driven from the Helm as a player would: tiles are dragged and tapped by the names TheGrid gives them.
// A run is fixed by the save and the commands, so each drag is one that matches on the board as it stands then.
public class RunTests
{
    private const string ToTheHelm = "wait 1; tap StartButton; wait 4; tap Character; wait 2; tap Helm; wait 5";
    private const string StartRun = "tap AddQuestButton; wait 1; tap StartRunButton";

    private static readonly string[] Mobs = { "Mummy", "Asp", "Pharoah", "Imp", "Swarm", "Treant", "White Dragon", "Sapper", "Giant", "Golem", "Troll", "Orc" };

    // A player with the best swords and staffs (one match kills an early mob) and a shield that fills in one match.
    internal static void Veteran(PlayerData data)
    {
        foreach (string upgrade in Enumerable.Range(1, 8).Select(i => "BAlpha" + i).Concat(Enumerable.Range(1, 7).Select(i => "BMajor" + i))
            .Concat(Enumerable.Range(1, 8).Select(i => "SAlpha" + i)).Concat(Enumerable.Range(1, 7).Select(i => "SMajor" + i))
            .Concat(new[] { 1, 3, 4, 5, 6, 7 }.Select(i => "CritShield" + i)))
        {
            data.tileUpgrades[upgrade] = true;
        }
    }

    // Recruits the first n of Mobs: the crew on the ark changes the random numbers drawn before the run, so the first board.
    private static void Recruit(PlayerData data, int n)
    {
        foreach (string mob in Mobs.Take(n))
        {
            data.capturedMobs[mob] = data.recruitedMobs[mob] = true;
        }
    }

    private static void DockAt(PlayerData data, int dungeon, int questsDoneUpTo)
    {
        data.CurrentlyDockedAt = dungeon;
        data.DungeonsUnlocked = new List<string> { "Pyramid", "Thicket", "Jail", "Clockwork Ruins", "Sewers", "Hell", "Pagoda", "Vault", "Mage Tower", "Gallery" }.Take(dungeon).ToList();
        data.Complete(Enumerable.Range(1, questsDoneUpTo).ToArray());
    }

    [Fact]
    public void StartRunNeedsAQuestThenTheBoardFillsAndTheCorridorRuns()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder);
        string[] screens = Saves.Shows(host.Run(ToTheHelm + "; tap StartRunButton; wait 3; show; " + StartRun + "; wait 4; show; wait 90; show"));

        Assert.StartsWith("Overworld", screens[0]);
        Assert.Contains("DungeonName: Pyramid", screens[0]);
        Assert.StartsWith("DungeonRun", screens[1]);
        Assert.Contains("EndDistance: ", screens[2]);
        Assert.Contains("Hitting player for", host.Log);
        PlayerData save = Saves.Read(host);
        Assert.Equal(0, save.TotalTilesSmashed);
        Assert.Contains(save.discoveredLibraryEntries.Keys, mob => mob == "Mummy" || mob == "Pharoah" || mob == "Asp");
        Assert.True(save.BestDistances["Pyramid"] > 0);
    }

    [Fact]
    public void DragsThatMatchFightOpenChestsRaiseTheShieldAndGainPower()
    {
        // A drag that matches nothing slides back (the later drags count on the tiles being where they were), a power match
        // pays into the bar, and one drag matching swords, staffs (five of them) and shields kills the mob and fills the shield.
        using var fight = new HostProcess();
        Saves.Write(fight.DataFolder, data =>
        {
            data.Complete(1, 2, 3);
            data.ownedArtifacts["HornsbieAmuletOfFocus"] = true;
            Veteran(data);
            Recruit(data, 12);
        });
        string[] screens = Saves.Shows(fight.Run(ToTheHelm + "; " + StartRun + "; wait 4.5; drag Tile_134 0 0.9; wait 0.5; show; "
            + "drag Tile_121 0 2.7; wait 2; show; wait 8; drag Tile_134 1.8 0; wait 0.3; show; wait 0.7; show; wait 0.7; show; wait 83.3; show"));

        Assert.Contains("PowerText: 0", screens[0]);
        Assert.Contains("PowerText: 2", screens[1]);
        Assert.Contains("5 IN A ROW!", screens[2] + screens[3] + screens[4]);
        Assert.Contains("Thats been deal with", fight.Log);
        PlayerData save = Saves.Read(fight);
        Assert.True(save.completedQuests.ContainsKey(4), "one shield match charges the shield to its maximum");
        Assert.True(save.TotalTilesSmashed > 0);

        // Once the first mobs fall to sword and staff matches the next thing in the corridor is a chest, and a key match opens it.
        using var chest = new HostProcess();
        Saves.Write(chest.DataFolder, data =>
        {
            data.Complete(1, 2, 3, 4);
            Veteran(data);
            Recruit(data, 10);
        });
        chest.Run(ToTheHelm + "; " + StartRun + "; wait 15; drag Tile_96 0 -1.8; wait 4; drag Tile_144 0.9 0; wait 4; drag Tile_114 0 2.7; wait 4; "
            + "drag Tile_125 0 -1.8; wait 4; drag Tile_98 0 0.9; wait 84");

        Assert.Contains("Thats been deal with", chest.Log);
        Assert.Contains("got chest and loot", chest.Log);
        PlayerData paid = Saves.Read(chest);
        Assert.True(paid.CurrentGold + paid.CurrentPower + paid.CurrentThought + paid.CurrentDust > 50, "the chest pays out");
    }

    [Fact]
    public void TappingEachSpecialTileUsesIt()
    {
        // The saved items come back as special tiles, named after the board's tiles: shock, freeze, arrow, fireball, shell, tomato, crate bomb.
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, data =>
        {
            data.Complete(1, 3);
            data.savedItems.AddRange(new[] { SpecialType.Spell_Shock, SpecialType.Spell_FlashFreeze, SpecialType.Spell_Arrow, SpecialType.Spell_Fireball,
                SpecialType.Spell_Shell, SpecialType.Spell_Tomato, SpecialType.Bomb_Crate });
        });
        host.Run(ToTheHelm + "; tap AddQuestButton; wait 1; " + StartRun + "; wait 13; tap Tile_288; wait 0.1; tap Tile_290; wait 0.1; tap Tile_289; wait 1.5; "
            + "tap Tile_291; wait 2; tap Tile_292; wait 1; tap Tile_293; wait 1; tap Tile_294; wait 1; show; wait 80; show");

        PlayerData save = Saves.Read(host);
        foreach (string item in new[] { "Shock", "Flash Freeze", "Arrow", "Fireball", "Shell", "Tomato", "Tile Bomb" })
        {
            Assert.True(save.discoveredLibraryEntries.ContainsKey(item), item + " was used");
        }
        Assert.True(save.completedQuests.ContainsKey(2), "Tinker: use an item");
        Assert.True(save.completedQuests.ContainsKey(4), "the shell charges the shield to its maximum");
        Assert.Contains("There is somethign ahead for the arrow to hit", host.Log);
        Assert.Empty(save.savedItems);
    }

    [Fact]
    public void TrapsFlyInFromTheJailAndTheHammerhornFillsAsThePlayerIsHit()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, data =>
        {
            DockAt(data, 3, 12);
            data.Complete(14);
            data.CurrentBackupAmount = 90;
            Veteran(data);
            Recruit(data, 10);
        });
        host.Run(ToTheHelm + "; " + StartRun + "; wait 15; drag Tile_101 1.8 0; wait 10; drag Tile_98 6.3 0; wait 4; show; wait 120; show");

        Assert.Contains("Going As!", host.Log);
        Assert.Contains("Ice Trap landed", host.Log);
        PlayerData save = Saves.Read(host);
        Assert.True(save.discoveredLibraryEntries["Ice Trap"]);
        Assert.Contains("Hammerhorn is full", host.Log);
        Assert.True(save.CurrentBackupAmount > 90, "the hammerhorn fills");
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheEndScreenRetriesTheDungeonOrReturnsHome(bool portrait)
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, data => data.Complete(1, 2));
        string[] screens = Saves.Shows(host.Run(ToTheHelm + "; " + StartRun + "; wait 70; show; tap RetryButton; wait 4; show; wait 70; show; tap ReturnHomeButton; wait 4; show", portrait));

        Assert.Contains("DungeonBestHeader: Pyramid\\nBest Distance", screens[0]);
        Assert.Contains("AllTimeBestHeader: All Time Best", screens[0]);
        Assert.Contains("RetryButtonText: Retry", screens[0]);
        Assert.Contains("ReturnHomeButtonText: Return\\nHome", screens[0]);
        Assert.StartsWith("DungeonRun", screens[1]);
        Assert.DoesNotContain("RetryButtonText", screens[1]);
        Assert.Contains("RetryButtonText: Retry", screens[2]);
        Assert.StartsWith("Overworld", screens[3]);
        PlayerData save = Saves.Read(host);
        Assert.True(save.BestDistances["Pyramid"] > 0);
        Assert.False(save.completedQuests.ContainsKey(3));
    }

    [Fact]
    public void QuestsMetDuringTheRunPayTheirRewards()
    {
        // Pyramid's last two quests: the run itself rescues Stan, using the tomato captures the Mummy (30 gold); all done, Thicket opens.
        using var pyramid = new HostProcess();
        Saves.Write(pyramid.DataFolder, data =>
        {
            data.Complete(3, 4, 5);
            data.ownedArtifacts["HornsbieScope"] = true;
            data.savedItems.Add(SpecialType.Spell_Tomato);
        });
        string[] screens = Saves.Shows(pyramid.Run(ToTheHelm + "; tap AddQuestButton; wait 1; " + StartRun + "; wait 4; tap Tile_288; wait 80; show; "
            + "tap ReturnHomeButton; wait 24; show; tap RewardReturnHomeButton; wait 10.5; show; tap RewardReturnHomeButton; wait 4; show"));

        Assert.Contains("ReturnHomeButtonText: Collect\\nRewards", screens[0]);
        Assert.Contains("RewardName: Stan Rescued!", screens[1]);
        Assert.Contains("RewardReturnHomeText: Next\\nReward", screens[1]);
        Assert.Contains("RewardName: Mummy", screens[2]);
        Assert.Contains("RewardText: Capture Complete!", screens[2]);
        Assert.Contains("GoldText: 80", screens[2]);
        Assert.StartsWith("Overworld", screens[3]);
        PlayerData save = Saves.Read(pyramid);
        Assert.True(save.completedQuests.ContainsKey(1) && save.completedQuests.ContainsKey(2));
        Assert.True(save.capturedMobs.ContainsKey("Mummy"));
        Assert.Equal(80, save.CurrentGold);
        Assert.Contains("Thicket", save.DungeonsUnlocked);

        // A treasure: shocking (the Sewers' Zapper) opens a chest whose locks are slid off for 200 gold and a dust, once however often the slider is let go.
        using var sewers = new HostProcess();
        Saves.Write(sewers.DataFolder, data =>
        {
            DockAt(data, 5, 28);
            data.savedItems.Add(SpecialType.Spell_Shock);
        });
        sewers.Run(ToTheHelm + "; " + StartRun + "; wait 4; tap Tile_288; wait 80; tap ReturnHomeButton; wait 3; drag TreasureSlider 3 0; drag TreasureSlider 3 0; wait 3; tap RewardReturnHomeButton; wait 4");

        PlayerData treasure = Saves.Read(sewers);
        Assert.True(treasure.completedQuests.ContainsKey(29));
        Assert.Equal(250, treasure.CurrentGold);
        Assert.Equal(1, treasure.CurrentDust);
    }

    [Fact]
    public void TappingTheGalleryGooCapturesTheBlackDragon()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, data => DockAt(data, 10, 69));
        string output = host.Run(ToTheHelm + "; " + StartRun + "; wait 5; tap Doodad1; wait 1.5; show; wait 90");

        Assert.Contains("SecretText: Secret", output);
        Assert.Contains(": *snort*", output);
        Assert.True(Saves.Read(host).capturedMobs.ContainsKey("Black Dragon"));
    }
}
