using System.Linq;
using Xunit;

// The rooms that sell: the four upgrade shops (TileUpgradeShop), Hornsbie's artifacts, the Appraiser and the Beastiary.
public class ShopTests
{
    private static string Lines(string show, string prefix)
    {
        return string.Join("\n", show.Split('\n').Where(line => line.StartsWith(prefix)));
    }

    [Theory]
    [InlineData("Smithy", 1, "Stan's Smithy", 40)]
    [InlineData("Arcanery", 26, "Leem's Arcanery", 200)]
    public void AnUpgradeIsPaidForThenTappedFullAndOwned(string room, int unlockQuest, string header, int gold)
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(unlockQuest);
            d.CurrentGold = 1000;
            d.CurrentPower = d.CurrentThought = 100;
        });
        string taps = string.Concat(Enumerable.Repeat("tap FirstTapper; ", 40));
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap " + room + "; wait 6; tap FirstTapper; wait 0.5; show; "
            + "tap UpgradeButton; wait 1; show; " + taps + "wait 5; show; tap ShopCloseButton; wait 2; show"));

        Assert.Contains("ShopHeader: " + header, shows[0]);
        Assert.Contains("UpgradeLine1: ", shows[0]);
        Assert.Contains("UpgradeButtonCost1: " + gold + "\n", shows[0]);
        Assert.Contains("ItemName: ", shows[1]);
        Assert.NotEqual(Lines(shows[1], "Item"), Lines(shows[2], "Item")); // the item's name or lines swell to the upgrade
        Assert.Contains("ShopCloseButtonText: Back", shows[2]);
        Assert.Contains("ShopWelcome: Anything Else?", shows[3]); // Back is on screen after the swell's shake
        PlayerData saved = Saves.Read(host, written);
        Assert.Equal(1000 - gold, saved.CurrentGold);
        Assert.Single(saved.tileUpgrades);
    }

    [Fact]
    public void AnUpgradeThatCannotBeAffordedIsRefused()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(1);
            d.CurrentGold = 30;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Smithy; wait 6; tap FirstTapper; tap UpgradeButton; wait 2; show"));

        Assert.Contains("UpgradeLine1: ", shows[0]);
        Assert.DoesNotContain("ItemName", shows[0]);
        Assert.Contains("GoldText: 30\n", shows[0]);
        Assert.Empty(Saves.Read(host, written).tileUpgrades);
    }

    [Fact]
    public void BuyingAnArtifactTakesItsPriceAndOwnsIt()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(33);
            d.CurrentGold = 1000;
            d.CurrentPower = d.CurrentThought = 100;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Rarities; wait 8; tap FirstArtifact; wait 0.5; show; tap BuyButton; wait 1; show"));

        Assert.Contains("ArtifactName: Hornsbie's Scope", shows[0]);
        Assert.Contains("HornsbieBlurb: Take on three quests at once", shows[0]);
        Assert.Contains("BuyButtonCost1: 300\nBuyButtonCost2: 30\nBuyButtonCost3: 30", shows[0]);
        Assert.Contains("HornsbieBlurb: Thank you! Come again", shows[1]);
        PlayerData saved = Saves.Read(host, written);
        Assert.True(saved.ownedArtifacts["HornsbieScope"]);
        Assert.Equal(new[] { 700, 70, 70 }, new[] { saved.CurrentGold, saved.CurrentPower, saved.CurrentThought });
    }

    [Fact]
    public void EachSaleTurnsTheFirstLootItemIntoCurrencyUntilNoneIsLeft()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(19);
            d.lootItems.Add(new LootTemplate { LootName = "Golden Ankh", LootLevel = 1, Rarity = LootRarity.Rare, GoldValue = 52, PowerValue = 1, ThoughtValue = 1 });
            d.lootItems.Add(new LootTemplate { LootName = "Pharoah's Death Mask", LootLevel = 1, Rarity = LootRarity.Relic, GoldValue = 150, PowerValue = 3, ThoughtValue = 3, DustValue = 1 });
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Appraiser; wait 8; show; tap SellButton; wait 0.5; show; wait 1; "
            + "tap SellButton; wait 3; show; tap SellButton; wait 1"));

        Assert.Contains("SellButtonText: 2", shows[0]);
        Assert.Contains("SoldItem: Golden Ankh\nSoldGold: +70\nSoldPower: +1\nSoldThought: +1", shows[1]);
        Assert.Contains("SellButtonText: 1", shows[1]);
        Assert.Contains("SellButtonText: 0", shows[2]);
        PlayerData saved = Saves.Read(host, written);
        Assert.Empty(saved.lootItems);
        Assert.Equal(new[] { 50 + 70 + 202, 4, 4, 1 }, new[] { saved.CurrentGold, saved.CurrentPower, saved.CurrentThought, saved.CurrentDust });
    }

    [Fact]
    public void RecruitingACapturedMobTakesItsCostAndShowsItJoining()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(12);
            d.capturedMobs["Wraith"] = true;
            d.CurrentPower = d.CurrentThought = 200;
            d.CurrentDust = 5;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Beastiary; wait 8; show; tap RecruitButton; wait 1; show"));

        Assert.Contains("BeastiaryBlurb: Welcome! You have 1 Monsters awaiting recruitment", shows[0]);
        Assert.Contains("TeamName: Undead Buddies", shows[0]);
        Assert.Contains("TeamMobBonus1: 25 Gold", shows[0]);
        Assert.Contains("TeamMobBonus2: 25 Gold", shows[0]);
        Assert.Contains("TeamSetBonus: ????????????", shows[0]);
        Assert.Contains("RecruitButtonCost1: 70\nRecruitButtonCost2: 110\nRecruitButtonCost3: 2", shows[0]);
        Assert.DoesNotContain("BeastiaryBlurb", shows[1]);
        Assert.Contains("RecruitBonus: +3 Dust", shows[1]); // the NewRecruitEffect, with the team now complete
        Assert.Contains("RecruitSetBonus: +50% Arrow Damage", shows[1]);
        PlayerData saved = Saves.Read(host, written);
        Assert.True(saved.recruitedMobs["Wraith"]);
        Assert.Equal(new[] { 130, 90, 3 }, new[] { saved.CurrentPower, saved.CurrentThought, saved.CurrentDust });
    }

    [Fact]
    public void WithNoCapturedMobsTheBeastiarySaysSo()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.Complete(12);
            d.recruitedMobs.Clear();
            d.capturedMobs.Clear();
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Beastiary; wait 8; show; tap NextTeamButton; tap PreviousTeamButton; wait 1; show"));

        Assert.Contains("BeastiaryBlurb: There are no Monsters available. Capture some!", shows[0]);
        Assert.Contains("BeastiaryBlurb: There are no Monsters available. Capture some!", shows[1]); // no team to turn to, and none is looked for forever
    }
}
