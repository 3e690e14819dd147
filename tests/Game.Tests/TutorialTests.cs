using Newtonsoft.Json.Linq;
using Xunit;

// Tutorials of the Overworld (those of the DungeonRun wait for its scene): the sayers say their lines and the save marks them done.
public class TutorialTests
{
    // A new player: tutorial 7 when the camera comes down to the ark (after Begin in landscape, at once in portrait),
    // then input is back, the character wakes and walks to the Helm, which runs tutorial 1.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void NewPlayerHearsTutorial07ThenTutorial01AtTheHelm(bool portrait)
    {
        using var host = new HostProcess();
        string begin = portrait ? "wait 1" : "wait 1; tap StartButton";
        string output = host.Run(begin + "; wait 8; show; wait 5; tap Character; wait 3; tap Helm; wait 4; show; wait 8", portrait);

        Assert.Contains("ZombieSays: We can't cross the ocean in this thing", output);
        Assert.Contains("QuestTitle: A Single Step", output);
        Assert.Contains("SkeletonSays: Let's go on a run to find some crew", output);
        JToken tutorials = TestSave.Latest(host)["tutorialsViewed"];
        Assert.True((bool)tutorials["7"]);
        Assert.True((bool)tutorials["1"]);
    }

    // Back from the first run: the Helm holds Start Run until two quests are shown (tutorial 10), then marks it done.
    [Fact]
    public void SecondHelmVisitWantsTwoQuestsBeforeTheRun()
    {
        using var host = new HostProcess();
        TestSave.Write(host, new JObject { ["completedQuests"] = new JObject { ["1"] = true }, ["tutorialsViewed"] = TestSave.TutorialsDone(7) });
        string[] shows = host.Run("wait 1; tap StartButton; wait 6; tap Character; wait 3; tap Helm; wait 3; tap StartRunButton; wait 2; show; "
            + "tap AddQuestButton; wait 1; tap AddQuestButton; wait 1; tap StartRunButton; wait 3; show").Split("scene: ");

        Assert.StartsWith("Overworld", shows[1]);
        Assert.StartsWith("DungeonRun", shows[2]);
        Assert.True((bool)TestSave.Latest(host)["tutorialsViewed"]["10"]);
    }
}
