using System;
using System.Diagnostics;
using System.IO;

// Runs the built host as a child process on a data folder, feeds it commands and returns what it prints.
public sealed class HostProcess : IDisposable
{
    private readonly string root = Directory.CreateTempSubdirectory("ark-test-").FullName;
    public readonly string DataFolder;

    // The data folder is a fresh temporary folder, or a folder of that name inside one (the game looks beside it for other games' files).
    public HostProcess(string dataFolderName = null)
    {
        DataFolder = dataFolderName == null ? root : Directory.CreateDirectory(Path.Combine(root, dataFolderName)).FullName;
    }

    public string Run(string commands, bool portrait = false)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        start.ArgumentList.Add("--data");
        start.ArgumentList.Add(DataFolder);
        if (portrait)
        {
            start.ArgumentList.Add("--portrait");
        }
        using Process host = Process.Start(start);
        var output = host.StandardOutput.ReadToEndAsync();
        var log = host.StandardError.ReadToEndAsync();
        host.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
        host.StandardInput.Close();
        if (!host.WaitForExit(180000))
        {
            host.Kill();
            throw new TimeoutException("the host did not finish: " + output.Result);
        }
        Log = log.Result;
        return output.Result;
    }

    public string Log { get; private set; }

    public string[] Saves
    {
        get { return Directory.Exists(Path.Combine(DataFolder, "save")) ? Directory.GetFiles(Path.Combine(DataFolder, "save")) : new string[0]; }
    }

    public void Dispose()
    {
        Directory.Delete(root, true);
    }
}
