using System.Collections.Generic;
using UnityEngine;

// Scene 0: the ark on the river, its character, the Helm's DungeonSelectGui and the title menu.
public static class OverworldScene
{
    public static void Create()
    {
        SharedScene.BuildCamera();
        Transform cameraParent = SharedScene.CameraParent.transform;
        SharedScene.BuildServices();
        SharedScene.BuildInput(true).SettingsButton = Locator.Portrait ? Build.Tappable(cameraParent, "SettingsButton", 3f, 5.6f, 480f) : null;
        SharedScene.BuildPlayerBar();

        ArkLoader arkLoader = new GameObject("ArkLoader").AddComponent<ArkLoader>();
        arkLoader.ArkPrefabs = Prefabs.Arks;
        arkLoader.CameraParent = SharedScene.CameraParent;
        arkLoader.GameResetterPrefab = Prefabs.GameResetter;
        arkLoader.QuitConfirmer = Prefabs.QuitConfirmer;
        arkLoader.OverworldLoader = BuildRiver();
        arkLoader.character = BuildCharacter(arkLoader.gameObject);

        TrialActioner actioner = new GameObject("TrialActioner").AddComponent<TrialActioner>();
        actioner.SavedDSG = BuildDungeonSelect();
        arkLoader.actioner = actioner;

        Progressor progressor = new GameObject("Progressor").AddComponent<Progressor>();
        progressor.occluder = Build.Sprite<tk2dTiledSprite>(progressor.transform, "Occluder", "Pyramid_TileBack", 0f, 0f, -20f);
        progressor.occluder.gameObject.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 1f);
        progressor.occluder.GetComponent<Collider>().enabled = false;
        progressor.occluder.color = progressor.occluder.color.WithA(0f);
        progressor.JumpBoostCurve = Build.Curve(0f, 1f);
        progressor.ArkXModToSwitch = -3f;

        EnterTransition transition = new GameObject("EnterTransition").AddComponent<EnterTransition>();
        transition.sprite = Build.Sprite(cameraParent, "TransitionSprite", "Blackout", 0f, 0f, 470f);
        transition.sprite.GetComponent<Renderer>().enabled = false;

        TMPro.TextMeshPro puncher = Build.Text(cameraParent, "Puncher", "", 0f, 1f, 480f);
        puncher.tag = "Puncher";
        puncher.GetComponent<Renderer>().enabled = false;
        Build.Particles(null, "MainWind");
        // The best score of "10,000,000", above the ark's deck: hidden until SaveImporter finds import data.
        TenMilCounter counter = Build.Add<TenMilCounter>(arkLoader.transform, "TenMilCounter", -4.5f, 2.6f, -1.5f);
        counter.Sprite = Build.Sprite(counter.transform, "TenMilSprite", "TenMil");
        counter.ScoreText = Build.Text(counter.transform, "ScoreText", "", 0f, 0.2f);
        counter.FreedomText = Build.Text(counter.transform, "FreedomText", "Freedom", 0f, -0.3f);
        new GameObject("SaveImporter").AddComponent<SaveImporter>();

        SharedScene.BuildInitialiser();
    }

    // The river, banks and sky, with the title menu high above the ark.
    private static OverworldElementLoader BuildRiver()
    {
        OverworldElementLoader loader = new GameObject("OverworldElementLoader").AddComponent<OverworldElementLoader>();
        Transform t = loader.transform;
        loader.SkySprite = Build.Sprite(t, "Sky", "Sky", 0f, 8f, 60f);
        loader.VeryFarSprite = Build.Sprite<tk2dTiledSprite>(t, "VeryFar", "Pyramid_FarDistance", 0f, 3f, 50f);
        loader.FarSprite = Build.Sprite<tk2dTiledSprite>(t, "Far", "Far", 0f, 2f, 40f);
        loader.FarBankSprite = Build.Sprite<tk2dTiledSprite>(t, "FarBank", "Pyramid_FarBank", 0f, 1f, 30f);
        loader.NearBankSprite = Build.Sprite<tk2dTiledSprite>(t, "NearBank", "Pyramid_Nearbank", 0f, -3f, -5f);
        loader.RiverSprites = Build.Add<SpriteRotator>(t, "River", 0f, -1.5f, 20f);
        loader.RiverSprites.Sprites.Add(Build.Sprite(loader.RiverSprites.transform, "RiverWave1", "River1"));
        loader.RiverSprites.Sprites.Add(Build.Sprite(loader.RiverSprites.transform, "RiverWave2", "River2"));
        loader.RiverSafety = Build.Sprite(t, "RiverSafety", "River", 0f, -1.5f, 21f);
        loader.NearBankParallax = loader.NearBankSprite.gameObject.AddComponent<SimpleParallax>();
        loader.FarBankParallax = loader.FarBankSprite.gameObject.AddComponent<SimpleParallax>();
        loader.RiverParallax = loader.RiverSprites.gameObject.AddComponent<SimpleParallax>();
        loader.FarDistanceParallax = loader.VeryFarSprite.gameObject.AddComponent<SimpleParallax>();
        loader.FarBankParallax.xDampFactor = 0.2f;
        loader.RiverParallax.xDampFactor = 0.1f;

        // The title menu is the landscape start; portrait shows its logo instead.
        Transform title = Build.Child(t, "Title", 0f, 17.46f, -20f).transform;
        title.gameObject.AddComponent<OrientationSmasher>().ElementOrientationIsPortrait = false;
        Transform portraitTitle = Build.Child(t, "PortraitTitle", 0f, 17.46f, -20f).transform;
        portraitTitle.gameObject.AddComponent<OrientationSmasher>().ElementOrientationIsPortrait = true;
        loader.LandscapeYMBAB = Build.Text(title, "LandscapeYMBAB", "You Must Build A Boat", 0f, 2.4f);
        loader.PortraitYMBAB = Build.Text(portraitTitle, "PortraitYMBAB", "You Must Build A Boat", 0f, 2.4f);
        loader.PortraitLogo = Build.Sprite(portraitTitle, "PortraitLogo", "Logo", 0f, 1.2f);
        loader.StartButton = Build.Button(title, "StartButton", "", 0f, 0.6f);
        loader.LoadButton = Build.Button(title, "LoadButton", "Load", -2f, -0.2f);
        loader.NewButton = Build.Button(title, "NewButton", "New", 0f, -0.2f);
        loader.SettingsButton = Build.Button(title, "TitleSettingsButton", "Settings", 2f, -0.2f);
        loader.QuitButton = Build.Button(title, "QuitButton", "Quit", 0f, -1f);
        return loader;
    }

    private static TrialCharacter BuildCharacter(GameObject arkParent)
    {
        TrialCharacter character = new GameObject("Character").AddComponent<TrialCharacter>();
        character.charSprite = Build.Sprite(character.transform, "CharacterSprite", "BigChar");
        character.charAnimation = character.charSprite.gameObject.AddComponent<tk2dSpriteAnimator>();
        character.tracker = character.gameObject.AddComponent<JumpTracker>();
        character.ArkParent = arkParent;
        character.moveSpeed = 2f;
        return character;
    }

    // The Helm's GUI lives in the scene, parked out of sight until the Helm opens it.
    private static DungeonSelectGui BuildDungeonSelect()
    {
        DungeonSelectGui dsg = Build.Add<DungeonSelectGui>(null, "DungeonSelectGui", 1000f, 1000f, 1000f);
        Transform t = dsg.transform;
        dsg.DungeonNameMesh = Build.Text(t, "DungeonName", "", 0f, 2.6f);
        dsg.AllQuestsMesh = Build.Text(t, "AllQuestsComplete", "All quests complete!", 0f, 2.1f);
        // Portrait shows only about 2 units either side at the Helm's zoom: Back and Start Run go below the quests, Next and Previous above.
        bool portrait = Locator.Portrait;
        dsg.BackButton = Build.Tappable(t, "BackButton", portrait ? -1.1f : -3f, portrait ? -3f : -2.2f);
        Build.Text(dsg.BackButton.transform, "BackButtonText", "Back");
        dsg.StartRunButton = Build.Tappable(t, "StartRunButton", portrait ? 0.9f : 2.5f, portrait ? -3f : -2.2f, 0f, 1.6f, 0.5f);
        Build.Text(dsg.StartRunButton.transform, "StartRunButtonText", "Start Run");
        dsg.AddQuestButton = Build.Tappable(t, "AddQuestButton", 0f, -2.2f, 0f, 1.6f, 0.5f);
        Build.Text(dsg.AddQuestButton.transform, "AddQuestButtonText", "Add Quest");
        dsg.NextDungeonButton = Build.Button(t, "NextDungeonButton", "Next", portrait ? 1.1f : 3.5f, portrait ? 3.2f : 2.2f);
        dsg.PreviousDungeonButton = Build.Button(t, "PreviousDungeonButton", "Previous", portrait ? -1.1f : -3.5f, portrait ? 3.2f : 2.2f);
        Build.Animation(dsg.NextDungeonButton.tappable.gameObject, "BumpAndGo");
        Build.Animation(dsg.PreviousDungeonButton.tappable.gameObject, "BumpAndGo");
        dsg.ConfirmerPrefab = Prefabs.GoConfirmer;

        DungeonHeader header = dsg.dungeonHeader = Build.Add<DungeonHeader>(t, "DungeonHeader", 0f, 1.6f);
        header.qualityCounter = Counter(header.transform, "Quality", -2f);
        header.difficultyCounter = Counter(header.transform, "Difficulty", 2f);
        header.difficultyCounter.downIsGood = true;
        for (int i = 0; i < 4; i++)
        {
            header.challengeModMeshes.Add(Build.Text(header.transform, "Modifier" + (i + 1), "", -3f + 2f * i, -0.5f));
        }
        return dsg;
    }

    private static FancyCounter Counter(Transform parent, string name, float x)
    {
        FancyCounter counter = Build.Add<FancyCounter>(parent, name + "Counter", x);
        Build.Text(parent, name + "Header", name, x - 1f);
        counter.mesh = Build.Text(counter.transform, name, "0");
        counter.displayType = CounterDisplayType.Percent;
        return counter;
    }
}
