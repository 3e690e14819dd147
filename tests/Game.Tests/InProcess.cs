using System;
using System.IO;
using UnityEngine;
using Xunit;

// Tests that run the engine stand-in inside the test process share its static state, so they run one at a time.
[CollectionDefinition("In-process engine", DisableParallelization = true)]
public class InProcessCollection
{
}

public static class InProcess
{
    // Loads a scene built by the test and returns at its first frame.
    public static void Load(Action build)
    {
        PlayerLoop.Boot(PlayerLoop.AddScene("Test", build));
    }

    // Starts the game's data and player on a data folder as the scenes' Coordinator does: a LoadPackage (Repository and
    // SaveGameManager) and the Filter, with the player loaded from the newest save or fresh.
    public static Repository StartGame(string dataFolder)
    {
        Application.persistentDataPath = dataFolder;
        foreach (ThePlayer old in UnityEngine.Object.FindObjectsOfType<ThePlayer>())
        {
            UnityEngine.Object.DestroyImmediate(old.gameObject);
        }
        ThePlayer.Initialised = false;
        Load(() =>
        {
            UnityEngine.Object.Instantiate(Prefabs.LoadPackage);
            new GameObject("Filter").AddComponent<Filter>();
        });
        new GameObject("Coordinator").AddComponent<Coordinator>().Coordinate();
        return Repository.Get();
    }

    public static string NewFolder()
    {
        return Directory.CreateTempSubdirectory("ark-test-").FullName;
    }
}
