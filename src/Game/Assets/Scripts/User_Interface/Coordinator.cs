using UnityEngine;

// The start-up, in the order the scripts need it; Initialiser.Awake calls it once the LoadPackage exists.
public class Coordinator : MonoBehaviour
{
    public void Coordinate()
    {
        Repository.Get().SafeInit();
        ThePlayer.Init();
        Repository.Get().FinalInit();
        Filter.Get().Init();

        // A reset passes through DungeonRun with no dungeon to play.
        var token = FindObjectOfType<DungeonToken>();
        if (Application.loadedLevelName != "DungeonRun" || token == null)
        {
            return;
        }
        var dungeon = token.DungeonToPlay;
        dungeon.Snapshot();
        TileGenerator.Get().Init(dungeon.Template);
        TheGrid.Get().Init();
        RoomController.Get().Init(dungeon);
    }
}
