using UnityEngine;

// Scene 1: the match-3 board under the corridor where the character runs and fights.
public static class DungeonRunScene
{
    public static void Create()
    {
        SharedScene.BuildCamera();
        SharedScene.BuildServices();
        new GameObject("QuestObserver").AddComponent<QuestObserver>();
        SharedScene.BuildInput(false);
        SharedScene.BuildPlayerBar();
        SharedScene.BuildInitialiser();
    }
}
