using Xunit;

public class ArkTests
{
    // From the title (tutorials done), Continue lowers the camera onto the ark.
    private const string Continue = "wait 1; tap StartButton; wait 5; ";

    [Fact]
    public void TappingARoomWalksThereAndOpensItsGuiWhileWaterDoesNothing()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder, d => d.completedQuests[1] = true);
        string output = host.Run(Continue + "tap Character; wait 2; tap River; wait 1; show; tap Helm; wait 4; show; key Escape; wait 1; show");

        string[] cameras = Lines(output, "camera: ");
        Assert.Equal("(-3.0, 1.2, -500.0) zoom 1.00", cameras[0]);
        Assert.Equal("(1.6, 0.2, -500.0) zoom 1.40", cameras[1]);
        Assert.Equal("(1.6, 0.2, -500.0) zoom 1.00", cameras[2]);
        Assert.Contains("Jump Complete!", host.Log);
    }

    [Fact]
    public void DragPinchAndWheelPanAndZoomWithinTheArk()
    {
        using var host = new HostProcess();
        Saves.Write(host.DataFolder);
        string output = host.Run(Continue + "drag River 3 0; show; drag River -30 0; show; wheel 5; show; pinch -300; show");

        Assert.Equal(new[] { "(-5.2, 1.2, -500.0) zoom 1.00", "(2.6, 1.2, -500.0) zoom 1.00", "(1.0, 1.1, -500.0) zoom 1.75", "(1.0, 1.1, -500.0) zoom 1.15" },
            Lines(output, "camera: "));
    }

    private static string[] Lines(string output, string prefix)
    {
        return System.Array.ConvertAll(System.Array.FindAll(output.Split('\n'), l => l.StartsWith(prefix)), l => l.Substring(prefix.Length).Trim());
    }
}
