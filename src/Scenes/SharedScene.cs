using UnityEngine;

// What both the Overworld and DungeonRun hold: the camera rig, the start-up objects and the services found by Get().
// Objects are made in the order their Awake needs them: the Initialiser, whose Awake starts the game, comes last.
public static class SharedScene
{
    public static GameObject CameraParent;

    public static void BuildCamera()
    {
        CameraParent = new GameObject("CameraParent");
        CameraParent.tag = "CameraParent";
        CameraParent.transform.position = new Vector3(0f, 0f, -500f);
        Animation lower = Build.Animation(CameraParent, "PortraitLower", "LandscapeLower");
        foreach (string clip in new[] { "PortraitLower", "LandscapeLower" })
        {
            // From the title in the sky down to the ark.
            lower.GetClip(clip).SetCurve("", typeof(Transform), "localPosition.x", AnimationCurve.EaseInOut(0f, 0f, 3f, clip == "PortraitLower" ? -1f : -3f));
            lower.GetClip(clip).SetCurve("", typeof(Transform), "localPosition.y", AnimationCurve.EaseInOut(0f, 17.46444f, 3f, 1.2f));
        }
        foreach (string name in new[] { "LandscapeCamera", "PortraitCamera" })
        {
            GameObject cameraObject = Build.Child(CameraParent.transform, name);
            cameraObject.tag = "MainCamera";
            cameraObject.AddComponent<Camera>();
            cameraObject.AddComponent<tk2dCamera>();
            cameraObject.AddComponent<CameraPositionRectifier>();
            Build.Animation(cameraObject, "TransitionIn");
        }
        Build.Child(CameraParent.transform, "GuiCamera").tag = "GuiCamera";
    }

    public static void BuildServices()
    {
        new GameObject("PrefabLoader").AddComponent<PrefabLoader>().jukeboxPrefab = Prefabs.Jukebox;
        Prefabs.Fill(new GameObject("PrefabManager").AddComponent<PrefabManager>());
        new GameObject("Filter").AddComponent<Filter>();
        new GameObject("Shaker").AddComponent<Shaker>();
        Fricter fricter = new GameObject("Fricter").AddComponent<Fricter>();
        fricter.NormalDestruction = Build.Curve(0.6f, 1f);
        fricter.TileBombCurve = Build.Curve(0.4f, 1f);
        fricter.MobHitCurve = Build.Curve(0.5f, 1f);
        fricter.ArrowPrehitCurve = Build.Curve(0.3f, 1f);
        fricter.FireballHitCurve = Build.Curve(0.4f, 1f);
        fricter.BackupHornPrefire = Build.Curve(0.2f, 1f);
        Socialite socialite = new GameObject("Socialite").AddComponent<Socialite>();
        socialite.SteamImpl = Build.Add<SteamSocialiteImpl>(socialite.transform, "SteamSocialite");
    }

    public static MainInputManager BuildInput(bool inOverworld)
    {
        MainInputManager input = new GameObject("MainInputManager").AddComponent<MainInputManager>();
        input.inOverworld = inOverworld;
        input.CameraParent = CameraParent;
        input.SettingsPrefab = Prefabs.SettingsScreen;
        return input;
    }

    public static PlayerBar BuildPlayerBar()
    {
        PlayerBar bar = Build.Add<PlayerBar>(CameraParent.transform, "PlayerBar", 0f, Locator.Portrait ? 5.9f : 3.2f, 490f);
        bar.GoldIcon = Build.Sprite(bar.transform, "GoldIcon", "Icon_Gold", -3f);
        bar.GoldText = Build.Text(bar.transform, "GoldText", "", -2.6f);
        bar.DustIcon = Build.Sprite(bar.transform, "DustIcon", "Icon_Dust", -1f);
        bar.DustText = Build.Text(bar.transform, "DustText", "", -0.6f);
        bar.PowerIcon = Build.Sprite(bar.transform, "PowerIcon", "Icon_Power", 1f);
        bar.PowerText = Build.Text(bar.transform, "PowerText", "", 1.4f);
        bar.ThoughtIcon = Build.Sprite(bar.transform, "ThoughtIcon", "Icon_Thought", 3f);
        bar.ThoughtText = Build.Text(bar.transform, "ThoughtText", "", 3.4f);
        bar.GoldText.colorGradient = Helpers.GoldGradient;
        bar.DustText.colorGradient = Helpers.DustGradient;
        bar.PowerText.colorGradient = Helpers.PowerGradient;
        bar.ThoughtText.colorGradient = Helpers.ThoughtGradient;
        return bar;
    }

    public static void BuildInitialiser()
    {
        Initialiser initialiser = new GameObject("Initialiser").AddComponent<Initialiser>();
        initialiser.LandscapeCamera = CameraParent.transform.Find("LandscapeCamera").GetComponent<Camera>();
        initialiser.PortraitCamera = CameraParent.transform.Find("PortraitCamera").GetComponent<Camera>();
        initialiser.coor = initialiser.gameObject.AddComponent<Coordinator>();
        initialiser.LoadPackage = Prefabs.LoadPackage;
    }
}
