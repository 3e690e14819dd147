using System.Linq;
using Xunit;

// The Helm (DungeonSelectGui): the docked dungeon, its quests, rowing on and browsing after flight.
public class HelmTests
{
    [Fact]
    public void TheHelmTakesQuestsUpToTheLimitAndDropsThemOnASwipeOrTheirCloseButton()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d => d.Complete(1)); // quest 1 done: two quests at a time
        string output = host.Run(Saves.Wake + "tap Helm; wait 4; show; tap AddQuestButton; wait 1; tap AddQuestButton; wait 1; show; "
            + "tap AddQuestButton; swipe QuestPanelBack right; wait 1; show; tap QuestPanelBack; tap QuestCloseButton; wait 1; show; "
            + "tap BackButton; wait 1; show; tap AddQuestButton");
        string[] shows = Saves.Shows(output);

        Assert.Contains("DungeonName: Pyramid", shows[0]);
        Assert.DoesNotContain("QuestTitle", shows[0]);
        Assert.Contains("QuestTitle: Tinker\nQuestType: Capture\nQuestDescription: Use an item", shows[1]);
        Assert.Contains("QuestTitle: Archaeologist\nQuestType: Capture\nQuestDescription: Defeat a Pharoah", shows[1]);
        Assert.Contains("Quality: 140%", shows[1]);
        Assert.Contains("Difficulty: 120%", shows[1]);
        Assert.Contains("AddQuestButton is off screen", shows[1]); // a third quest is past the limit

        Assert.DoesNotContain("QuestTitle: Tinker", shows[2]);
        Assert.Contains("QuestTitle: Archaeologist", shows[2]);
        Assert.Contains("Difficulty: 110%", shows[2]);
        Assert.DoesNotContain("QuestTitle", shows[3]);
        Assert.Contains("Quality: 100%", shows[3]);
        Assert.Contains("Difficulty: 100%", shows[3]);

        Assert.Contains("zoom 1.00", shows[4]); // Back: the camera zooms out and the GUI is parked out of sight
        Assert.Contains("AddQuestButton is off screen", shows[4]);
    }

    [Fact]
    public void WithEveryQuestDoneNextRowsTheArkToTheNextDungeon()
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.Complete(Enumerable.Range(1, 12).ToArray());
            d.DungeonsUnlocked.Add("Thicket");
            d.SceneTimes[1] = 25 * 3600;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Helm; wait 4; show; tap NextDungeonButton; wait 14; show; tap MapSprite; wait 12; show; "
            + "tap Helm; wait 4; tap NextDungeonButton; wait 14; show"));

        Assert.Contains("AllQuestsComplete: All quests complete!", shows[0]);
        Assert.Contains("DungeonName: Pyramid", shows[0]);
        Assert.Contains("MapTime2: 25:00", shows[1]); // a day and an hour at the Pyramid
        Assert.Contains("MapRecruitedCount: 2", shows[1]);
        Assert.Contains("MapMasts: Redwood Masts", shows[1]);
        Assert.Contains("DungeonName: Thicket", shows[1]);
        Assert.DoesNotContain("MapRecruited", shows[2]); // a tap and the map fades
        Assert.Contains("DungeonName: Jail", shows[3]); // with the Thicket's quests done too, the next row goes one dungeon on
        Assert.Equal(3, Saves.Read(host, written).CurrentlyDockedAt);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AfterFlightPreviousAndNextBrowseTheDungeons(bool portrait)
    {
        using var host = new HostProcess();
        PlayerData written = Saves.Write(host.DataFolder, d =>
        {
            d.HasTookFlight = true;
            d.CurrentlyDockedAt = 3;
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Helm; wait 4; show; tap AddQuestButton; wait 1; tap NextDungeonButton; wait 1; show; "
            + "tap PreviousDungeonButton; wait 1; tap PreviousDungeonButton; wait 1; show", portrait));

        Assert.Contains("DungeonName: Jail", shows[0]);
        Assert.Contains("DungeonName: Clockwork Ruins", shows[1]);
        Assert.DoesNotContain("QuestTitle", shows[1]); // the Jail's quest goes with the Jail
        Assert.Contains("DungeonName: Thicket", shows[2]);
        Assert.Equal(2, Saves.Read(host, written).CurrentlyDockedAt);
    }
}
