using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The other rooms: Woodward's library, Mudder's tavern, Valvonia's priory, Hattan's bank, Agneti's garden and Proe.
public class RoomTests
{
    // The far end of the ark is off screen from the bed: drag the view along first.
    private const string ToStern = "drag Character 3 0; wait 1; ";

    // Closing the settings screen saves the game (what the rooms below change without saving).
    private const string SaveThroughSettings = "key Escape; wait 0.5; tap SettingsCloseButton; wait 1";

    [Fact]
    public void TheLibraryShowsNewEntriesFirstThenBrowsesTheDiscoveredOnes()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(5);
            d.discoveredLibraryEntries["Mummy"] = d.discoveredLibraryEntries["Rich Chests"] = d.discoveredLibraryEntries["Arrow"] = true;
            d.viewedLibraryEntries["Mummy"] = true;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Library; wait 8; show; tap LibraryCloseButton; wait 0.5; show; "
            + "tap LibraryCloseButton; wait 1; tap Library; wait 3; show; tap LibraryBackButton; show; tap LibraryForwardButton; show; "
            + "tap LibraryCloseButton; wait 1; " + SaveThroughSettings));

        Assert.Contains("LibraryHeadline: Woodwardopedia: Rich Chests\nLibraryNumber: 040", shows[0]);
        Assert.Contains("LibrarySingleLine: ", shows[0]);
        Assert.Contains("LibraryCloseButtonText: Next", shows[0]);
        Assert.Contains("LibraryHeadline: Spell Analysis: Arrow", shows[1]);
        Assert.Contains("LibraryCloseButtonText: Close", shows[1]);
        Assert.Contains("LibraryHeadline: Spell Analysis: Arrow", shows[2]); // nothing new: the last entry, with Back
        Assert.Contains("LibraryBackButtonText: Back", shows[2]);
        Assert.DoesNotContain("LibraryForwardButtonText", shows[2]);
        Assert.Contains("LibraryHeadline: Woodwardopedia: Rich Chests", shows[3]);
        Assert.Contains("LibraryForwardButtonText: Forward", shows[3]);
        Assert.Contains("LibraryHeadline: Spell Analysis: Arrow", shows[4]);
        Assert.Equal(3, Saves.Read(host, written).viewedLibraryEntries.Count);
    }

    [Fact]
    public void WithNothingDiscoveredTheLibrarySaysSo()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d => d.Complete(5));
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Library; wait 8; show"));

        Assert.Contains("LibraryHeadline: Nothing available yet", shows[0]);
        Assert.Contains("LibrarySingleLine: Welcome to Woodward's!", shows[0]);
        Assert.DoesNotContain("LibraryBackButtonText", shows[0]);
    }

    [Fact]
    public void DrinkingAPotionSetsItsRunsAndRemoveCountersIt()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d => d.Complete(43));
        // Mudder names each potion's tappable by its place on the shelf: "4" is the fifth, Braving Brew; "1" Magician's Moxie.
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Tavern; wait 8; tap 4; wait 0.3; show; tap DrinkButton; wait 1; show; "
            + "tap 4; wait 0.3; show; tap DrinkButton; wait 0.5; show; tap 1; tap DrinkButton; wait 0.5; tap MudderCloseButton; wait 1; "
            + SaveThroughSettings));

        Assert.Contains("PotionName: Braving Brew\nPotionLine1: +50% gold, power and thought\nPotionLine2: Harder dungeons", shows[0]);
        Assert.Contains("DrinkButtonText: Drink", shows[0]);
        Assert.Contains("MudderBlurb: Excellent! The effects should last for around 3 dungeon runs", shows[1]);
        Assert.Contains("PotionRuns5: 3", shows[1]);
        Assert.Contains("DrinkButtonText: Remove", shows[2]);
        Assert.Contains("MudderBlurb: Very well. I have countered the effects", shows[3]);
        Assert.DoesNotContain("PotionRuns5", shows[3]);
        PlayerData saved = Saves.Read(host, written);
        Assert.Equal(0, saved.PotionTimes["Braving Brew"]);
        Assert.Equal(5, saved.PotionTimes["Magician's Moxie"]);
    }

    [Fact]
    public void AnOfferingTakesItsShareAndGivesTheNextRunAModifierAndQuality()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(51);
            d.CurrentGold = 1000;
            d.CurrentPower = d.CurrentThought = 100;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Priory; wait 8; tap OfferGoldButton; tap OfferGoldButton; tap OfferPowerButton; "
            + "wait 0.3; show; tap MakeOfferingButton; wait 8; show; tap ValvoniaCloseButton; wait 1; tap Priory; wait 2; show"));

        Assert.Contains("MakeOfferingButtonCost1: 100\nMakeOfferingButtonCost2: 5\n", shows[0]); // 2/20 of the gold, 1/20 of the power
        Match result = Regex.Match(shows[1], "OfferingResult: The Gods are (thrilled|pleased|displeased|angered) with your offering\\\\n\\\\nNext Run:\n"
            + "OfferingModifier: (.+)\nOfferingQuality: \\+(\\d+)% Quality");
        Assert.True(result.Success, shows[1]);
        Assert.Contains("Modifier1: " + result.Groups[2].Value + "\n", shows[1]); // on the Helm's dungeon for the next run
        Assert.Contains("Quality: " + (100 + int.Parse(result.Groups[3].Value)) + "%", shows[1]);
        Assert.Contains(result.Value, shows[2]); // coming back shows what was decided
        PlayerData saved = Saves.Read(host, written);
        Assert.Equal(new[] { 900, 95, 100 }, new[] { saved.CurrentGold, saved.CurrentPower, saved.CurrentThought });

        // As much power as gold: the power faction's share is its own, and here it gives one of its modifiers.
        using var equal = new HostProcess();
        Saves.Write(equal.DataFolder, d =>
        {
            d.Complete(51);
            d.CurrentGold = 1000;
            d.CurrentPower = 100;
        });
        string decided = equal.Run(Saves.Wake + "tap Priory; wait 8; tap OfferGoldButton; tap OfferPowerButton; wait 0.3; tap MakeOfferingButton; wait 8; show");
        Assert.Contains("OfferingModifier: Bruisers", decided);
    }

    [Fact]
    public void HattanOffersAnInvestmentAndInvestTakesTheMoney()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(69);
            d.CurrentGold = 1000;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + ToStern + "tap Bank; wait 10; show; tap DeclineButton; wait 0.3; show; tap InvestButton; wait 1; show"));

        Regex offer = new Regex("InvestmentValue: (\\d+) Gold\nTermHeader: Term\nTermValue: (\\d+) Meters\nReturnHeader: Return\nReturnValue: \\d+%\nOutlookHeader: Outlook\nOutlookValue: \\w+");
        Assert.Contains("HattanBlurb: I'm willing to make you the following offer:", shows[0]);
        Assert.Matches(offer, shows[0]);
        Match second = offer.Match(shows[1]); // Decline: another offer
        Assert.True(second.Success, shows[1]);
        Assert.DoesNotContain("following offer", shows[1]);
        Assert.Contains("Your investment will mature in <#33FF33>" + second.Groups[2].Value + " Meters", shows[2]);
        PlayerData saved = Saves.Read(host, written);
        Assert.Equal(int.Parse(second.Groups[1].Value), saved.CurrentInvestment.AmountInvested);
        Assert.Equal(1000 - saved.CurrentInvestment.AmountInvested, saved.CurrentGold);
    }

    [Fact]
    public void HattanRunsOutOfOffersAfterEnoughDeclines()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.Complete(69);
            d.CurrentGold = 1000;
        });
        string declines = string.Concat(System.Linq.Enumerable.Repeat("tap DeclineButton; wait 0.2; ", 8));
        string[] shows = Saves.Shows(host.Run(Saves.Wake + ToStern + "tap Bank; wait 10; " + declines + "show"));

        Assert.Contains("HattanTimeRemaining: I'm afraid I don't have anything else available.", shows[0]);
    }

    [Fact]
    public void AMaturedInvestmentPaysOut()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(69);
            d.CurrentGold = 100;
            d.CurrentInvestment = new InvestmentOffer
            {
                Outlook = new OutlookLevel { LevelName = "Great", LowYield = 15, HighYield = 30, DisplayColor = Color.green, RolldownChance = 35 },
                MetersRemaining = 0,
                RolledYield = 20,
                CurrencyType = CurrencyType.Gold,
                AmountInvested = 500,
            };
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + ToStern + "tap Bank; wait 25; show"));

        Assert.Contains("HattanBlurb: The investment", shows[0]);
        Assert.Contains("ResultInvested: 500 Gold\nResultEstimateHeader: Estimate\nResultEstimate: 100 Gold", shows[0]);
        Match total = Regex.Match(shows[0], "ResultTotal: (\\d+) Gold");
        Assert.True(total.Success, shows[0]);
        PlayerData saved = Saves.Read(host, written);
        Assert.Null(saved.CurrentInvestment);
        Assert.Equal(100 + int.Parse(total.Groups[1].Value), saved.CurrentGold);
    }

    [Fact]
    public void TheGardenOpensAndCloses()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d => d.Complete(60));
        string[] shows = Saves.Shows(host.Run(Saves.Wake + ToStern + "tap Garden; wait 8; show; tap AgnetiCloseButton; wait 1; show"));

        Assert.Contains("zoom 1.40", shows[0]);
        Assert.Contains("AgnetiBlurb: I don't know much about boats, but I do like to grow plants. Rest here a while", shows[0]);
        Assert.Contains("zoom 1.00", shows[1]);
        Assert.DoesNotContain("AgnetiBlurb", shows[1]);
    }

    [Fact]
    public void BeforeFlightProeSendsThePlayerAway()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d => d.Complete(74));
        string[] shows = Saves.Shows(host.Run(Saves.Wake + ToStern + "tap Endless; wait 10; show"));

        Assert.Contains("ProeGoAway: ", shows[0]);
        Assert.DoesNotContain("RestartButtonText", shows[0]);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AfterFlightProeRestartsTheGameAtTheNextAceLevel(bool portrait)
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(74);
            d.HasTookFlight = true;
            d.CurrentGold = 1000;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + ToStern + "drag Tavern 3 0; wait 1; tap Endless; wait 10; show; tap RestartButton; wait 0.2; show; tap RestartButton; wait 6; show", portrait));

        Assert.DoesNotContain("ProeGoAway", shows[0]);
        Assert.Contains("RestartButtonText: Restart", shows[0]);
        Assert.Contains("RestartButtonText: Confirm", shows[1]);
        Assert.DoesNotContain("RestartButtonText", shows[2]);
        PlayerData saved = Saves.Read(host, written);
        Assert.Equal(2, saved.CurrentAceLevel);
        Assert.False(saved.HasTookFlight);
        Assert.Equal(50, saved.CurrentGold);
    }
}
