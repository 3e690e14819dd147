using UnityEngine;

// The Shock Trap's payload: the player is shocked for a while and takes more damage.
public class ShockTrapEffect : TrapEffect
{
    public float ShockTime = 8f;

    public void Start()
    {
        Debug.Log("Shock Trap landed: the player is shocked");
        Jukebox.Get().Play("Shock");
        InteractionController.Get().ShockPlayer(ShockTime * Filter.Get().TrapPowerMod());
        Destroy(gameObject, 1f);
    }
}
