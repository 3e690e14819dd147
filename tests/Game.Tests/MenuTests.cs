using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xunit;

public class MenuTests
{
    [Fact]
    public void NewOnTheTitleWritesAFreshSaveOnConfirmAndCancelChangesNothing()
    {
        using var host = new HostProcess();
        PlayerData old = Saves.Write(host.DataFolder, d => d.CurrentGold = 321);
        string cancelled = host.Run("wait 1; tap NewButton; wait 0.5; show; tap CancelQuit; wait 1; show");
        Assert.Contains("ConfirmerHeader: New Game", cancelled);
        Assert.Contains("ConfirmerWords: Start New Game?", cancelled);
        Assert.Single(host.Saves);

        string confirmed = host.Run("wait 1; tap NewButton; wait 0.5; tap ConfirmQuit; wait 3; show");
        PlayerData fresh = Saves.Read(host);
        Assert.Equal(2, host.Saves.Length);
        Assert.NotEqual(old.id, fresh.id);
        Assert.Equal(50, fresh.CurrentGold);
        Assert.Contains("DestroyingLoadPackage", host.Log);
        Assert.Contains("scene: Overworld", confirmed);
    }

    [Fact]
    public void LoadListsTheOtherSavesAndReloadsIntoTheChosenOne()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d => { d.CurrentGold = 777; d.completedQuests[1] = true; d.CurrentAceLevel = 3; });
        Saves.Write(host.DataFolder);
        string output = host.Run("wait 1; tap LoadButton; wait 0.5; show; tap SaveGameQuests; wait 0.2; tap DoLoadButton; wait 3; tap StartButton; wait 5; show");

        Assert.Contains("SaveGameQuests: Quests Complete : 1", output);
        Assert.Contains("SaveGameAceLevel: Ace Level : 3", output);
        Assert.Contains("CurrentGameQuests: Quests Complete : 0", output);
        Assert.Contains("GoldText: 777", output);
    }

    [Fact]
    public void StartNewFromTheLoadScreenStartsAFreshGameInPortrait()
    {
        using var host = new HostProcess();
        PlayerData old = Saves.Write(host.DataFolder, d => d.CurrentGold = 321);
        string output = host.Run("wait 6; tap SettingsButton; wait 0.5; tap SettingsLoadButton; wait 0.5; show; tap StartNewTappable; wait 3", portrait: true);

        Assert.Contains("SettingsLoadButtonText: Change Profile", output);
        Assert.Contains("StartNewText: Start New Game", output);
        PlayerData fresh = Saves.Read(host);
        Assert.NotEqual(old.id, fresh.id);
        Assert.Equal(50, fresh.CurrentGold);
    }

    [Fact]
    public void QuitOnTheTitleAndQuitToDesktopEndTheHost()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder);
        Assert.DoesNotContain("scene:", host.Run("wait 1; tap QuitButton; show"));

        string output = host.Run("wait 1; tap StartButton; wait 5; key Escape; wait 0.5; tap QuitToDesktopButton; wait 0.2; tap CancelQuit; wait 0.2; "
            + "tap QuitToDesktopButton; wait 0.2; show; tap ConfirmQuit; show");
        Assert.Single(output.Split('\n'), l => l.StartsWith("scene:"));
        Assert.Contains("ConfirmQuitText: Quit", output);
        Assert.InRange(Saves.Read(host).SceneTimes[1], 6f, 8f); // the time on the ark, counted once at the confirmed quit
    }

    [Fact]
    public void SettingsSlidersChangeTheVolumesAndClosingSavesThemForTheNextStart()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder);
        string output = host.Run("wait 1; tap StartButton; wait 5; key Escape; wait 0.5; show; tap SoundTab; drag MusicSliderThumb -1 0; drag SoundSliderThumb -0.5 0; tap SettingsCloseButton; wait 1; show");
        Assert.Contains("VersionText: 1.0.0", output);
        Assert.Single(output.Split('\n'), l => l.StartsWith("VersionText"));
        GameSettings settings = ReadSettings(host);
        Assert.Equal(0.2f, settings.MusicVolume, 3);
        Assert.Equal(0.75f, settings.SoundVolume, 3);

        host.Run("wait 1; tap StartButton; wait 5; key Escape; wait 0.5; tap SettingsCloseButton; wait 1");
        settings = ReadSettings(host);
        Assert.Equal(0.2f, settings.MusicVolume, 3);
    }

    // Settings pause the game while open (the walk to the Helm waits) and Close lets it go on.
    [Fact]
    public void SettingsPauseTheGameUntilClosed()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder);
        string[] shows = Saves.Shows(host.Run(Saves.Wake + "tap Helm; key Escape; wait 4; show; tap SettingsCloseButton; wait 4; show"));

        Assert.Contains("camera: (-3.0, 1.2, -500.0) zoom 1.00", shows[0]);
        Assert.Contains("camera: (1.6, 0.2, -500.0) zoom 1.40", shows[1]);
    }

    // A first start plays in the game's own default window, which the Video tab shows with nothing to apply.
    [Fact]
    public void AFirstStartsSettingsOpenOnTheDefaultWindowWithClose()
    {
        using var host = new HostProcess();
        string output = host.Run("wait 1; tap TitleSettingsButton; wait 0.5; tap VideoTab; wait 0.5; show");
        Assert.Contains("ResolutionSelected: 1120 x 700", output);
        Assert.Contains("SettingsCloseButtonText: Close", output);
        Assert.DoesNotContain("ApplyButtonText", output);
    }

    // The Video tab's drop-downs open to their items; a chosen resolution and display mode wait for Apply, which keeps them
    // in the settings and PlayerPrefs, where the next start finds its window, while Cancel puts back what was kept.
    [Fact]
    public void VideoDropDownsChooseWhatApplyKeepsAndCancelDrops()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder);
        const string Video = "wait 1; tap TitleSettingsButton; wait 0.5; tap VideoTab; wait 0.5; ";
        string[] shows = Saves.Shows(host.Run(Video + "tap ResolutionDropdown; wait 0.5; show; tap 1920x1080; wait 0.5; show; tap ApplyButton; wait 0.5; "
            + "tap ParticleCountDropdown; wait 0.5; tap Low; wait 0.5; show; tap CancelButton; wait 0.5; show; tap SettingsCloseButton; wait 1"));

        Assert.Contains("1280x720: 1280 x 720\n1920x1080: 1920 x 1080", shows[0]);
        Assert.Contains("ApplyButtonText: Apply", shows[1]);
        Assert.Contains("ResolutionSelected: 1920 x 1080", shows[1]);
        Assert.DoesNotContain("1920x1080:", shows[1]);
        Assert.Contains("Screenmanager Resolution Width=1920", File.ReadAllText(Path.Combine(host.DataFolder, "PlayerPrefs.txt")));
        Assert.Contains("ParticleCountSelected: Low", shows[2]);
        Assert.Contains("ParticleCountSelected: High", shows[3]);
        Assert.Contains("SettingsCloseButtonText: Close", shows[3]);
        Assert.Equal(2, ReadSettings(host).ParticleCount);

        shows = Saves.Shows(host.Run(Video + "show; tap DisplayModeDropdown; wait 0.5; tap Fullscreen; wait 0.5; tap ApplyButton; wait 0.5"));
        Assert.Contains("ResolutionSelected: 1920 x 1080", shows[0]); // the window the next start opens
        Assert.Contains("SettingsCloseButtonText: Close", shows[0]);
        GameSettings settings = ReadSettings(host);
        Assert.Equal(new[] { 1920, 1080, 1 }, new[] { settings.HorizontalRes, settings.VerticalRes, settings.DisplayMode });
        string prefs = File.ReadAllText(Path.Combine(host.DataFolder, "PlayerPrefs.txt"));
        Assert.Contains("Screenmanager Is Fullscreen mode=1", prefs);
        Assert.Contains("Screenmanager Resolution Width=1920", prefs);

        // The next start keeps the applied window and display mode; a screen change waits for Apply however many other settings change after it.
        shows = Saves.Shows(host.Run(Video + "show; tap DisplayModeDropdown; wait 0.5; tap Windowed; wait 0.5; tap ResolutionDropdown; wait 0.5; tap 1120x700; wait 0.5; "
            + "tap ShaderEffectsDropdown; wait 0.5; tap Off; wait 0.5; tap ParticleCountDropdown; wait 0.5; tap Low; wait 0.5; tap ApplyButton; wait 0.5"));
        Assert.Contains("ResolutionSelected: 1920 x 1080", shows[0]);
        Assert.Contains("DisplayModeSelected: Fullscreen", shows[0]);
        prefs = File.ReadAllText(Path.Combine(host.DataFolder, "PlayerPrefs.txt"));
        Assert.Contains("Screenmanager Is Fullscreen mode=0", prefs);
        Assert.Contains("Screenmanager Resolution Width=1120", prefs);
    }

    private static GameSettings ReadSettings(HostProcess host)
    {
        return JsonConvert.DeserializeObject<GameSettings>(File.ReadAllText(Path.Combine(host.DataFolder, "settings", "settings.dat")));
    }
}
