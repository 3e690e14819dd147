using UnityEngine;

// The game's own start: the scenes of the build settings, in their order, each built in code.
public static class GameStart
{
    public static void AddScenes()
    {
        PlayerLoop.AddScene("Overworld", OverworldScene.Create);
        PlayerLoop.AddScene("DungeonRun", DungeonRunScene.Create);
        PlayerLoop.AddScene("ForceReloadScene", () => { });
    }
}
