using Xunit;

// The tutorials, where the game starts them: the sayers say their lines and the save marks them done.
public class TutorialTests
{
    // A new player: tutorial 7 when the camera comes down to the ark (after Begin in landscape, at once in portrait),
    // then input and panning are back, the character wakes and walks to the Helm, which runs tutorial 1. Until the first run ends
    // (tutorial 6), every start begins there again, on the same save. With no "10,000,000" import there is no score.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void NewPlayerHearsTutorial07ThenTutorial01AtTheHelm(bool portrait)
    {
        using var host = new HostProcess();
        string begin = portrait ? "wait 1" : "wait 1; show; tap StartButton";
        string pan = portrait ? "" : "drag River 3 0; show; drag River -3 0; ";
        string output = host.Run(begin + "; wait 8; show; wait 5; " + pan + "tap Character; wait 3; tap Helm; wait 4; show; wait 8", portrait);

        Assert.Contains("ZombieSays: We can't cross the ocean in this thing", output);
        Assert.Contains("QuestTitle: A Single Step", output);
        Assert.Contains("SkeletonSays: Let's go on a run to find some crew", output);
        PlayerData saved = Saves.Read(host);
        Assert.True(saved.tutorialsViewed[7]);
        Assert.True(saved.tutorialsViewed[1]);
        Assert.DoesNotContain("ScoreText", output);

        string second = host.Run("wait 1; show", portrait);
        Assert.Single(host.Saves);
        Assert.Equal(saved.id, Saves.Read(host).id);
        if (!portrait)
        {
            Assert.Contains("StartButtonText: Begin", output);
            Assert.Contains("StartButtonText: Begin", second);
            Assert.Contains("camera: (-5.2, 1.2, -500.0)", output);
            Assert.Contains("LandscapeYMBAB", Saves.Shows(output)[0]);
            Assert.DoesNotContain("LandscapeYMBAB", Saves.Shows(output)[1]); // the title's words go once the camera is down
        }
    }

    // Back from the first run: the Helm holds Start Run until two quests are shown (tutorial 10), then marks it done.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SecondHelmVisitWantsTwoQuestsBeforeTheRun(bool portrait)
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.completedQuests[1] = true;
            d.tutorialsViewed.Remove(10);
        });
        string[] shows = host.Run("wait 1; tap StartButton; wait 6; tap Character; wait 3; tap Helm; wait 3; tap StartRunButton; wait 2; show; "
            + "tap AddQuestButton; wait 1; tap AddQuestButton; wait 1; tap StartRunButton; wait 3; show", portrait).Split("scene: ");

        Assert.StartsWith("Overworld", shows[1]);
        Assert.StartsWith("DungeonRun", shows[2]);
        Assert.True(Saves.Read(host).tutorialsViewed[10]);
    }

    // The first run (a player with the best swords, so each mob falls to one match): at the first monster tutorial 2 lets only
    // Tile_9 move (Tile_12 on portrait's 6 by 8 board, where there is no title and tutorial 7 starts at once), and dragging it
    // into a sword match goes on to tutorial 3; the first chest (4) and the first boss (5) stop the run to explain, and the
    // first loss (6) ends it; from then on the title goes on from the save.
    [Theory]
    [InlineData(false, "wait 1; tap StartButton; wait 13; tap Character; wait 3; tap Helm; wait 12; tap StartRunButton; wait 16; show; drag Tile_9 2.7 0; "
            + "wait 5; show; drag Tile_24 0 2.7; wait 9; drag Tile_24 0 2.7; wait 9; drag Tile_24 0 2.7; wait 9; drag Tile_6 0 1.8; wait 9; "
            + "show; drag Tile_36 0 1.8; wait 9; drag Tile_36 0 1.8; wait 9; drag Tile_1 3.6 0; wait 9; drag Tile_4 -2.7 0; wait 9; "
            + "drag Tile_45 0 1.8; wait 9; drag Tile_0 0 1.8; wait 9; drag Tile_82 3.6 0; wait 9; drag Tile_50 3.6 0; wait 9; "
            + "drag Tile_86 1.8 0; wait 9; drag Tile_10 0 0.9; wait 9; drag Tile_68 0 -0.9; wait 9; drag Tile_10 0 0.9; wait 9; show; "
            + "drag Tile_43 0 1.8; wait 9; drag Tile_43 0 1.8; wait 9; drag Tile_43 0 1.8; wait 9; drag Tile_118 0 2.7; wait 9; show")]
    [InlineData(true, "wait 14; tap Character; wait 3; tap Helm; wait 12; tap StartRunButton; wait 16; show; drag Tile_12 3 0; wait 5; show; "
            + "drag Tile_16 0 1; wait 9; drag Tile_16 0 1; wait 9; drag Tile_16 0 1; wait 9; drag Tile_23 0 2; wait 9; show; drag Tile_22 0 4; "
            + "wait 9; drag Tile_22 0 4; wait 9; drag Tile_32 0 2; wait 9; drag Tile_6 -1 0; wait 9; drag Tile_56 0 2; wait 9; drag Tile_29 0 3; "
            + "wait 9; drag Tile_2 1 0; wait 9; drag Tile_18 0 2; wait 9; drag Tile_76 0 4; wait 9; drag Tile_0 0 2; wait 9; drag Tile_17 0 1; "
            + "wait 9; drag Tile_51 0 2; wait 9; drag Tile_10 0 2; wait 9; drag Tile_89 0 3; wait 9; drag Tile_100 3 0; wait 9; "
            + "drag Tile_17 0 2; wait 9; drag Tile_63 0 3; wait 9; drag Tile_103 0 1; wait 9; show; drag Tile_103 0 -3; wait 9; "
            + "drag Tile_103 0 -3; wait 9; drag Tile_103 0 -3; wait 9; show")]
    public void FirstRunTeachesMatchingThenAChestAndTheBossAndEndsInTheFirstLoss(bool portrait, string commands)
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.tutorialsViewed.Clear();
            RunTests.Veteran(d);
        });
        string[] shows = Saves.Shows(host.Run(commands, portrait));

        Assert.Contains("ZombieSays: A Monster!", shows[0]);
        Assert.Contains("ZombieSays: Cool! But what if we can't find the right thing to match?", shows[1]);
        Assert.Contains("ZombieSays: Oooh Treasure!", shows[2]);
        Assert.Contains("ZombieSays: Say, how long does this go on for?", shows[3]);
        Assert.Contains("ZombieSays: We..... Win?", shows[4]);
        if (!portrait)
        {
            Assert.Contains("StartButtonText: Continue", host.Run("wait 1; show"));
        }
        PlayerData saved = Saves.Read(host);
        Assert.True(saved.tutorialsViewed[2] && saved.tutorialsViewed[4] && saved.tutorialsViewed[5] && saved.tutorialsViewed[6]);
    }

    // The run after Fortifier and Explorer are taken at the Helm: a crate's first item (8), the first shield match (11, once
    // Fortifier is taken) and the first segment (9, which only Explorer's run has) each stop the run to explain.
    [Fact]
    public void LaterRunExplainsCrateItemsTheShieldAndSegments()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.Complete(1, 2, 3);
            d.tutorialsViewed.Remove(8);
            d.tutorialsViewed.Remove(9);
            d.tutorialsViewed.Remove(11);
            RunTests.Veteran(d);
        });
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Helm; wait 5; tap AddQuestButton; wait 1; tap AddQuestButton; wait 1; tap StartRunButton; "
            + "wait 8.5; drag Tile_270 0 0.9; wait 3; drag Tile_276 0 0.9; wait 3; drag Tile_240 -0.9 0; wait 3; show; drag Tile_241 0.9 0; "
            + "wait 3; drag Tile_241 0.9 0; wait 3; drag Tile_241 0.9 0; wait 3; drag Tile_241 0.9 0; wait 3; drag Tile_264 0 0.9; wait 3; show; "
            + "drag Tile_259 0 1.8; wait 3; drag Tile_259 0 1.8; wait 3; drag Tile_259 0 1.8; wait 3; drag Tile_259 0 1.8; wait 3; "
            + "drag Tile_259 0 1.8; wait 3; drag Tile_259 0 1.8; wait 3; drag Tile_317 0 0.9; wait 3; drag Tile_307 3.6 0; wait 3; "
            + "drag Tile_317 0 0.9; wait 3; drag Tile_270 0 0.9; wait 3; drag Tile_354 -1.8 0; wait 4.5; show; wait 20"));

        Assert.Contains("ZombieSays: Hey! There is something inside this", shows[0]);
        Assert.Contains("ZombieSays: What's this big glowy thing?", shows[1]);
        Assert.Contains("SkeletonSays: Nice Work! If we last for long enough we'll enter the next", shows[2]);
        PlayerData saved = Saves.Read(host);
        Assert.True(saved.tutorialsViewed[8] && saved.tutorialsViewed[9] && saved.tutorialsViewed[11]);
    }

    // The first row to the next dungeon: tutorial 14 once the ark drifts back; then a pan and the Helm offers the new dungeon's quests.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FirstRowOnTeachesTheCurrent(bool portrait)
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.Complete(1, 2, 3, 4, 5);
            d.tutorialsViewed.Remove(14);
        });
        string output = host.Run(Saves.Wake + "tap Helm; wait 4; tap NextDungeonButton; wait 14; tap MapSprite; wait 12; show; "
            + "drag Smithy -3 0; tap Helm; wait 6; tap AddQuestButton; wait 1; show", portrait);

        Assert.Contains("ZombieSays: We are going backwards.", output);
        Assert.Contains("QuestTitle: The Idol", output);
        Assert.True(Saves.Read(host).tutorialsViewed[14]);
    }
}
