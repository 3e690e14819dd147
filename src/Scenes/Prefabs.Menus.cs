using UnityEngine;

// The menus of the title and of Escape: settings, loading a save, the confirmer, and the resetter that reloads the game.
public static partial class Prefabs
{
    private static GameResetter gameResetter;
    private static QuitConfirmer quitConfirmer;
    private static SettingsScreen settingsScreen;
    private static LoadGameGui loadGameGui;

    public static GameResetter GameResetter
    {
        get { return gameResetter ?? (gameResetter = Resetter(PlayerLoop.Prefab("GameResetter").transform)); }
    }

    // A resetter fades its own sprite to black (FadeSprite finds it on the same object).
    private static GameResetter Resetter(Transform parent)
    {
        GameResetter resetter = parent.gameObject.AddComponent<GameResetter>();
        tk2dSprite sprite = parent.gameObject.AddComponent<tk2dSprite>();
        sprite.SetSprite("Blackout");
        sprite.color = Color.black.WithA(0f);
        return resetter;
    }

    public static QuitConfirmer QuitConfirmer
    {
        get
        {
            if (quitConfirmer != null)
            {
                return quitConfirmer;
            }
            quitConfirmer = PlayerLoop.Prefab("QuitConfirmer").AddComponent<QuitConfirmer>();
            Transform t = quitConfirmer.transform;
            Build.Sprite(t, "ConfirmerBack", "Panel", 0f, 0f, 0.5f);
            quitConfirmer.Header = Build.Text(t, "ConfirmerHeader", "Quit", 0f, 1f);
            quitConfirmer.Words = Build.Text(t, "ConfirmerWords", "Are you sure?", 0f, 0.3f);
            quitConfirmer.ConfirmQuit = Build.Tappable(t, "ConfirmQuit", -1f, -0.8f, -0.1f, 1.6f, 0.5f);
            quitConfirmer.ConfirmWords = Build.Text(quitConfirmer.ConfirmQuit.transform, "ConfirmQuitText", "Quit");
            quitConfirmer.CancelQuit = Build.Tappable(t, "CancelQuit", 1f, -0.8f, -0.1f, 1.6f, 0.5f);
            quitConfirmer.CancelWords = Build.Text(quitConfirmer.CancelQuit.transform, "CancelQuitText", "Cancel");
            return quitConfirmer;
        }
    }

    public static SettingsScreen SettingsScreen
    {
        get
        {
            if (settingsScreen != null)
            {
                return settingsScreen;
            }
            SettingsScreen s = settingsScreen = PlayerLoop.Prefab("SettingsScreen").AddComponent<SettingsScreen>();
            Transform t = s.transform;
            s.Blacker = Build.Sprite(t, "Blacker", "Blackout", 0f, 0f, 1f).gameObject;
            s.VersionPrefab = Build.Add<VersionPrefab>(t, "Version");
            s.VersionPrefab.versionMajor = 1;
            s.VersionPrefab.versionMinor = 0;
            s.VersionPrefab.BuildNumber = 0;
            s.VersionText = Build.Text(t, "VersionText", "", 3f, -2.8f);
            s.GameTabButton = Build.Button(t, "GameTab", "Game", -2f, 2.5f);
            s.VideoTabButton = Build.Button(t, "VideoTab", "Video", 0f, 2.5f);
            s.SoundTabButton = Build.Button(t, "SoundTab", "Sound", 2f, 2.5f);
            s.GameParent = Build.Child(t, "GameParent");
            s.VideoParent = Build.Child(t, "VideoParent");
            s.SoundParent = Build.Child(t, "SoundParent");
            s.LoadButton = Build.Button(s.GameParent.transform, "SettingsLoadButton", "Load Game", 0f, 1.2f);
            s.QuitToMenuButton = Build.Button(s.GameParent.transform, "QuitToMenuButton", "Quit to Menu", 0f, 0.4f);
            s.QuitToDesktopButton = Build.Button(s.GameParent.transform, "QuitToDesktopButton", "Quit to Desktop", 0f, -0.4f);
            s.ResolutionDropdown = Dropdown(s.VideoParent.transform, "Resolution", 1.2f);
            s.DisplayModeDropdown = Dropdown(s.VideoParent.transform, "DisplayMode", 0.6f);
            s.VSyncDropdown = Dropdown(s.VideoParent.transform, "VSync", 0f);
            s.ShaderEffectsDropdown = Dropdown(s.VideoParent.transform, "ShaderEffects", -0.6f);
            s.ParticleCountDropdown = Dropdown(s.VideoParent.transform, "ParticleCount", -1.2f);
            s.MusicSlider = Slider(s.SoundParent.transform, "MusicSlider", 0.8f);
            s.SoundSlider = Slider(s.SoundParent.transform, "SoundSlider", -0.4f);
            s.CloseButton = Build.Button(t, "SettingsCloseButton", "Close", 0f, -2.2f);
            s.ApplyButton = Build.Button(t, "ApplyButton", "Apply", -1f, -2.2f);
            s.CancelButton = Build.Button(t, "CancelButton", "Cancel", 1f, -2.2f);
            s.ApplyButton.tappable.gameObject.SetActive(false);
            s.CancelButton.tappable.gameObject.SetActive(false);
            s.QuitConfirmer = QuitConfirmer;
            s.resetter = Resetter(Build.Child(t, "SettingsResetter").transform);
            return s;
        }
    }

    private static tk2dUIDropDownMenu Dropdown(Transform parent, string name, float y)
    {
        Build.Text(parent, name + "Label", name, -1.5f, y);
        tk2dUIDropDownMenu menu = Build.Add<tk2dUIDropDownMenu>(parent, name + "Dropdown", 1f, y);
        menu.selectedTextMesh = Build.Add<tk2dTextMesh>(menu.transform, name + "Selected");
        menu.dropDownButton = menu.gameObject.AddComponent<tk2dUIItem>();
        menu.gameObject.AddComponent<BoxCollider>().size = new Vector3(2f, 0.4f, 1f);
        return menu;
    }

    // A horizontal slider 2 units long whose thumb is dragged along it.
    private static tk2dUIScrollbar Slider(Transform parent, string name, float y)
    {
        Build.Text(parent, name + "Label", name == "MusicSlider" ? "Music" : "Sound", -1.5f, y + 0.4f);
        tk2dUIScrollbar bar = Build.Add<tk2dUIScrollbar>(parent, name, -1f, y);
        bar.scrollBarLength = 2f;
        bar.thumbTransform = Build.Sprite(bar.transform, name + "Thumb", "SliderThumb", 0f, 0f, -0.1f).transform;
        bar.thumbBtn = bar.thumbTransform.gameObject.AddComponent<tk2dUIItem>();
        bar.thumbTransform.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1f);
        return bar;
    }

    public static LoadGameGui LoadGameGui
    {
        get
        {
            if (loadGameGui != null)
            {
                return loadGameGui;
            }
            LoadGameGui gui = loadGameGui = PlayerLoop.Prefab("LoadGameGui").AddComponent<LoadGameGui>();
            Transform t = gui.transform;
            Build.Sprite(t, "LoadBack", "Panel", 0f, 0f, 1f);
            gui.ScrollableContentParent = Build.Child(t, "SaveGames", -2.9f, 1.6f);
            gui.ScrollableArea = Build.Add<tk2dUIScrollableArea>(t, "ScrollableArea");
            gui.ScrollableArea.contentContainer = gui.ScrollableContentParent;
            gui.Scrollbar = Build.Add<tk2dUIScrollbar>(t, "LoadScrollbar", 3.8f, 0f);
            gui.CurrentPanel = SavePanel(t, "CurrentGame");
            gui.CurrentPanel.transform.localPosition = new Vector3(0f, 2.2f, 0f);
            gui.PanelPrefab = SavePanel(PlayerLoop.Prefab("SaveGamePanel").transform, "SaveGame");
            gui.StartNewGameParent = Build.Child(t, "StartNewGame");
            gui.StartNewTappable = Build.Tappable(gui.StartNewGameParent.transform, "StartNewTappable", 0f, 0f, -0.1f, 2f, 0.6f);
            Build.Text(gui.StartNewTappable.transform, "StartNewText", "Start New Game");
            gui.Glowback = Build.Sprite(t, "Glowback", "Glowback", 0f, 0f, 0.1f);
            gui.DoLoadButton = Build.Tappable(t, "DoLoadButton", -1.55f, -2.6f, -0.1f, 1.6f, 0.5f);
            Build.Text(gui.DoLoadButton.transform, "DoLoadText", "Load");
            gui.DoLoadButton.gameObject.SetActive(false);
            gui.CloseButton = Build.Tappable(t, "LoadCloseButton", 0f, -2.6f, -0.1f, 1.6f, 0.5f);
            Build.Text(gui.CloseButton.transform, "LoadCloseText", "Close");
            gui.resetter = Resetter(Build.Child(t, "LoadResetter").transform);
            return gui;
        }
    }

    private static SaveGamePanel SavePanel(Transform parent, string name)
    {
        SaveGamePanel panel = parent.name == "SaveGamePanel" ? parent.gameObject.AddComponent<SaveGamePanel>() : Build.Add<SaveGamePanel>(parent, name);
        Transform t = panel.transform;
        panel.QuestsCompleteMesh = Build.Text(t, name + "Quests", "", 0f, 0.4f);
        panel.CapturesMesh = Build.Text(t, name + "Captures", "", 0f, 0f);
        panel.AceLevelMesh = Build.Text(t, name + "AceLevel", "", 0f, -0.4f);
        panel.tappable = panel.gameObject.AddComponent<FingerTappable>();
        panel.gameObject.AddComponent<BoxCollider>().size = new Vector3(5f, 1.2f, 1f);
        return panel;
    }
}
