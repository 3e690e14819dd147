using UnityEngine;

public class JumpTracker : MonoBehaviour
{
    public int JumpsForSecret = 10;
    public int Jumps;

    internal void NotifyJump()
    {
        Jumps++;
        if (Jumps < JumpsForSecret || ThePlayer.Get().HasCapturedMob("Robber"))
        {
            return;
        }
        SecretCollectNotifier note = Instantiate(PrefabManager.Get().CollectPrefab);
        ThePlayer.Get().data.capturedMobs["Robber"] = true;
        note.GoWith(Repository.Get().GetMobByName("Robber"), "Hop, hop, hop!|Nobody gets past a wall like me");
    }
}
