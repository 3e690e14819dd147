using System;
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
}
