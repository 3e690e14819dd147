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
        PlayerData saved = Saves.Read(host);
        Assert.True(saved.tutorialsViewed[7]);
        Assert.True(saved.tutorialsViewed[1]);
    }

    // Back from the first run: the Helm holds Start Run until two quests are shown (tutorial 10), then marks it done.
    [Fact]
    public void SecondHelmVisitWantsTwoQuestsBeforeTheRun()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.completedQuests[1] = true;
            d.tutorialsViewed.Remove(10);
        });
        string[] shows = host.Run("wait 1; tap StartButton; wait 6; tap Character; wait 3; tap Helm; wait 3; tap StartRunButton; wait 2; show; "
            + "tap AddQuestButton; wait 1; tap AddQuestButton; wait 1; tap StartRunButton; wait 3; show").Split("scene: ");

        Assert.StartsWith("Overworld", shows[1]);
        Assert.StartsWith("DungeonRun", shows[2]);
        Assert.True(Saves.Read(host).tutorialsViewed[10]);
    }

    // The first run: at the first monster tutorial 2 lets only Tile_9 move; dragging it into a sword match goes on to tutorial 3.
    [Fact]
    public void FirstRunTeachesMatchingAtTheFirstMonster()
    {
        using var host = new HostProcess();
        string output = host.Run("wait 1; tap StartButton; wait 13; tap Character; wait 3; tap Helm; wait 12; tap StartRunButton; wait 16; show; "
            + "drag Tile_9 2.7 0; wait 5; show; key Escape; wait 0.5; tap QuitToDesktopButton; wait 0.2; tap ConfirmQuit");

        Assert.Contains("ZombieSays: A Monster!", output);
        Assert.Contains("ZombieSays: Cool! But what if we can't find the right thing to match?", output);
        Assert.True(Saves.Read(host).tutorialsViewed[2]);
    }

    // The first row to the next dungeon: tutorial 14 once the ark drifts back.
    [Fact]
    public void FirstRowOnTeachesTheCurrent()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.Complete(1, 2, 3, 4, 5);
            d.tutorialsViewed.Remove(14);
        });
        string output = host.Run(Saves.Wake + "tap Helm; wait 4; tap NextDungeonButton; wait 14; tap MapSprite; wait 12; show");

        Assert.Contains("ZombieSays: We are going backwards.", output);
        Assert.True(Saves.Read(host).tutorialsViewed[14]);
    }
}
