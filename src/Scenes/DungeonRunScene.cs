using PathologicalGames;
using UnityEngine;

// Scene 1: the match-3 board under the corridor where the character runs and fights.
public static class DungeonRunScene
{
    public static void Create()
    {
        SharedScene.BuildCamera();
        SharedScene.BuildServices();
        new GameObject("QuestObserver").AddComponent<QuestObserver>();
        SharedScene.BuildInput(false);
        SharedScene.BuildPlayerBar();
        Build.Add<SpawnPool>(null, "Flashes").poolName = "Flashes";
        BuildBoard();
        BuildCorridor();
        BuildHud();
        SharedScene.BuildInitialiser();
    }

    // The board: the grid and its masks, the tile makers, the match finders and the flash behind the tiles.
    private static void BuildBoard()
    {
        TheGrid grid = new GameObject("TheGrid").AddComponent<TheGrid>();
        grid.TileSize = 1f;
        grid.TopMask = Build.Sprite(grid.transform, "TopMask", "BoardMask").gameObject;
        grid.RightMask = Build.Sprite(grid.transform, "RightMask", "BoardMask").gameObject;
        grid.BottomMask = Build.Sprite(grid.transform, "BottomMask", "BoardMask").gameObject;
        grid.LeftMask = Build.Sprite(grid.transform, "LeftMask", "BoardMask").gameObject;
        grid.containerSprite = Build.Sprite(grid.transform, "BoardChrome", Locator.BoardContainerSpriteName(), 0f, 0f, 1f);
        new GameObject("TileGenerator").AddComponent<TileGenerator>();
        // Matches are found and broken before the refiller fills their holes in the same frame, so no other script meets an empty cell.
        new GameObject("MatchHelper").AddComponent<MatchHelper>();
        new GameObject("MatchHandler").AddComponent<MatchHandler>();
        GridRefiller refiller = new GameObject("GridRefiller").AddComponent<GridRefiller>();
        refiller.RefillBaseY = Locator.Portrait ? 3.5f : 2.5f;
        refiller.RefillYMod = 0.9f;
        new GameObject("MatchToActioner").AddComponent<MatchToActioner>();
        TileBackFlasher flasher = new GameObject("TileBackFlasher").AddComponent<TileBackFlasher>();
        flasher.theSprite = Build.Sprite(flasher.transform, "TileBackFlash", "WhiteSquare");
        TileInfo info = new GameObject("TileInfo").AddComponent<TileInfo>();
        foreach (string sprite in Prefabs.BreakableTileSprites())
        {
            info.vtKeys.Add(sprite);
            info.vtValues.Add(sprite);
        }
        info.breakyKeys.Add(0);
    }

    // The corridor: rooms scroll through it under the character, who stands in the room parent with the watcher that meets what comes.
    private static void BuildCorridor()
    {
        TheCorridor corridor = new GameObject("TheCorridor").AddComponent<TheCorridor>();
        corridor.corridorContainer = Build.Sprite(corridor.transform, "CorridorChrome", Locator.CorridorContainerSpriteName(), 0f, 0f, -1f);

        RoomController rooms = new GameObject("RoomController").AddComponent<RoomController>();
        rooms.MoveSpeed = 1f;
        rooms.RoomParent = Build.Child(rooms.transform, "RoomParent");
        rooms.SpawnIndicator = Build.Child(rooms.transform, "SpawnIndicator");
        rooms.LeftMask = Build.Sprite(corridor.transform, "CorridorLeftMask", "CorridorMask").gameObject;
        rooms.RightMask = Build.Sprite(corridor.transform, "CorridorRightMask", "CorridorMask").gameObject;
        // The first rooms are made before its Start counts the rooms to the first trap: none of them holds one.
        new GameObject("RoomGenerator").AddComponent<RoomGenerator>().RoomsBeforeNextTrap = 100;

        InteractionController ic = new GameObject("InteractionController").AddComponent<InteractionController>();
        Transform character = ic.CharacterParent = Build.Child(rooms.RoomParent.transform, "CharacterParent").transform;
        character.gameObject.AddComponent<EngagementWatcher>();
        BoxCollider watch = character.gameObject.AddComponent<BoxCollider>();
        watch.size = new Vector3(0.5f, 1f, 1f);
        watch.isTrigger = true;
        tk2dSprite body = Build.Sprite(character, "CharacterSprite", "BigChar");
        ic.characterAnimation = body.gameObject.AddComponent<tk2dSpriteAnimator>();
        ic.characterAnimation.Play("BigCharRun");
        ic.footstepPaticles = Build.Particles(character, "Footsteps", 0f, -0.4f);
        ic.TheShield = Build.Add<CorridorShield>(character, "CorridorShield", 0.4f, 0f, -0.1f);
        ic.TheShield.ShieldSprite = Build.Sprite(ic.TheShield.transform, "ShieldSprite", "CorridorShield");
        ic.ExCurve = Build.Curve(0f, 1f);
        ic.AttackCurve = Build.Curve(0f, 0.4f);
        ic.ReturnCurve = Build.Curve(0.4f, 0f);

        BackgroundLoader background = new GameObject("BackgroundLoader").AddComponent<BackgroundLoader>();
        background.backgroundTile = Build.Sprite<tk2dTiledSprite>(background.transform, "BackgroundTile", "Pyramid_TileBack", 0f, 0f, 50f);
        MistyChecker misty = new GameObject("MistyChecker").AddComponent<MistyChecker>();
        misty.MistSprite = Build.Sprite(misty.transform, "Mist", "Mist", 0f, 2.2f, 3.5f);
        DarkChecker dark = new GameObject("DarkChecker").AddComponent<DarkChecker>();
        dark.DarkSprite = Build.Sprite(dark.transform, "Dark", "Dark", 0f, 2.2f, 3.4f);
    }

    // What is shown over the corridor: the segment roller, the hammerhorn bar and the final artifact's distance.
    private static void BuildHud()
    {
        DungeonUpdater updater = new GameObject("DungeonUpdater").AddComponent<DungeonUpdater>();
        updater.transform.position = new Vector3(20f, 2.4f, Layers.CorridorNotifications);
        updater.HeaderText = Build.Text(updater.transform, "SegmentHeader", "", 0f, 0.5f);
        updater.DifficultyCounter = Counter(updater.transform, "SegmentDifficulty", 2f);
        updater.QualityCounter = Counter(updater.transform, "SegmentQuality", -2f);
        updater.ModifierMeshes = new TMPro.TextMeshPro[4];
        for (int i = 0; i < 4; i++)
        {
            updater.ModifierMeshes[i] = Build.Text(updater.transform, "SegmentModifier" + (i + 1), "", -2.25f + 1.5f * i, -0.3f);
        }

        InfoTracker tracker = Build.Add<InfoTracker>(SharedScene.CameraParent.transform, "InfoTracker", Locator.Portrait ? -3f : -5.8f, Locator.Portrait ? 5.2f : 2.6f, 490f);
        InfoTrackerBar bar = tracker.BackupHornBar = Build.Add<InfoTrackerBar>(tracker.transform, "HammerhornBar");
        bar.InactiveSprite = Build.Sprite(bar.transform, "HammerhornInactive", "HammerhornInactive");
        bar.BarSprite = Build.Add<tk2dUIProgressBar>(bar.transform, "HammerhornProgress");
        bar.BarSprite.clippedSpriteBar = Build.Sprite<tk2dClippedSprite>(bar.BarSprite.transform, "HammerhornFill", "HammerhornBar");
        bar.BarIcon = Build.Sprite(bar.transform, "HammerhornIcon", "Icon_Hammerhorn", -0.6f);
        bar.ZeroColor = new Color(0.5f, 0.5f, 0.5f);
        bar.EndColor = new Color(1f, 0.8f, 0.2f);
        tracker.HammerhornEffectPrefab = Prefabs.HammerhornEffect;

        FinalArtifactNotifier final = new GameObject("FinalArtifactNotifier").AddComponent<FinalArtifactNotifier>();
        final.BubbleSprite = Build.Sprite(final.transform, "FinalBubble", "SpeechBubble");
        final.ArtifactSprite = Build.Sprite(final.transform, "FinalArtifact", "Artifact_EastWind", 0f, 0f, -0.1f);
        final.DistanceMesh = Build.Text(final.transform, "FinalArtifactDistance", "", 0f, -0.4f, -0.2f);
    }

    private static FancyCounter Counter(Transform parent, string name, float x)
    {
        FancyCounter counter = Build.Add<FancyCounter>(parent, name, x);
        counter.mesh = Build.Text(counter.transform, name + "Text", "0");
        counter.displayType = CounterDisplayType.Percent;
        return counter;
    }
}
