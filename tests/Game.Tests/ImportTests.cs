using System.IO;
using System.Text;
using Xunit;

// A save of "10,000,000" (imp.dat in its data folder, beside this game's "_ymbab" one) is joined into the player's BestImportData at the start:
// the best of both is kept, and its score shown on the ark; an empty file changes nothing.
public class ImportTests
{
    [Theory]
    [InlineData("12000000]7]3600]AR]no]DP]900ZZZ4000]EX]no]NP]no", 12000000, 9)]
    [InlineData("", 5000000, 9)]
    public void TenMillionSaveJoinsTheBestImportData(string imported, int bestScore, int bestAce)
    {
        using var host = new HostProcess("_ymbab");
        Saves.Write(host.DataFolder, d => d.BestImportData = new TenMillionImportData
        {
            Initialised = true,
            BestAllTimeScore = 5000000,
            BestAceLevel = 9,
            BestTime = System.TimeSpan.FromHours(2),
        });
        string tenMillion = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(host.DataFolder), "10000000")).FullName;
        File.WriteAllText(Path.Combine(tenMillion, "imp.dat"), Xor(imported, "Bob rode into town on a horse"));

        string output = host.Run("wait 1; show");

        TenMillionImportData best = Saves.Read(host).BestImportData;
        Assert.Equal(bestScore, best.BestAllTimeScore);
        Assert.Equal(bestAce, best.BestAceLevel);
        Assert.Equal(imported != "", best.DidExcalibur);
        Assert.Contains("ScoreText: " + string.Join(" ", bestScore.ToString("00000000").ToCharArray()) + " \n", output);
    }

    private static string Xor(string text, string key)
    {
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            result.Append((char)(text[i] ^ key[i % key.Length]));
        }
        return result.ToString();
    }
}
