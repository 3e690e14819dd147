using System.Linq;
using Xunit;

// The end of the game: at dock 10 with East Wind done the Helm's Next offers the flight; the wind is tapped up, the credits roll to the very end,
// whose Rewind reloads the ark.
public class FlightTests
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HelmNextAtTheLastDockTakesFlightThroughTheCredits(bool portrait)
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d =>
        {
            d.CurrentlyDockedAt = 10;
            d.DungeonsUnlocked.AddRange(new[] { "Thicket", "Jail", "Clockwork Ruins", "Sewers", "Hell", "Pagoda", "Vault", "Mage Tower", "Gallery" });
            for (int i = 1; i <= 82; i++)
            {
                d.completedQuests[i] = true;
            }
        });
        string wind = string.Concat(Enumerable.Repeat("; tap WindButton", 120));
        string output = host.Run("wait 1; tap StartButton; wait 6; tap Character; wait 3; tap Helm; wait 4; tap NextDungeonButton; wait 1; show; tap ConfirmGo; wait 90; show; wait 20"
            + wind + "; wait 85; show; tap RewindButton; wait 6; show", portrait);
        string rewound = output.Substring(output.LastIndexOf("scene: "));

        Assert.Contains("ConfirmGoText: Go", output);
        Assert.DoesNotContain("WindButtonText", Saves.Shows(output)[1]); // one transit moves the ark, at a speed that only the dungeons raise
        Assert.Contains("CongratsLine: Congratulations", output);
        Assert.Contains("EndingLine: You recruited 2 Monsters", output);
        Assert.True(Saves.Read(host).HasTookFlight);
        // Rewound to the ark, whose Helm now browses the dungeons both ways.
        Assert.Contains("PreviousDungeonButtonText: Previous", rewound);
        Assert.DoesNotContain("EndingLine", rewound);
    }
}
