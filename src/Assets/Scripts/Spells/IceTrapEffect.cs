using UnityEngine;

// The Ice Trap's payload: the player is frozen in place until enough matches crack the ice.
public class IceTrapEffect : TrapEffect
{
    public float FreezeAmount = 3f;

    public void Start()
    {
        Debug.Log("Ice Trap landed: the player is frozen");
        InteractionController.Get().FreezeCharacter(FreezeAmount * Filter.Get().TrapPowerMod());
        Destroy(gameObject, 1f);
    }
}
