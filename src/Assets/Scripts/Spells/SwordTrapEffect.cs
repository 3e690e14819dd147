using UnityEngine;

// The Sword Trap's payload: a blow that lands on the player like a mob's.
public class SwordTrapEffect : TrapEffect
{
    public float Damage = 8f;

    public void Start()
    {
        Debug.Log("Sword Trap landed: the player is hit");
        InteractionController.Get().NotifyEnemyHasHitPlayer(Damage * Filter.Get().TrapPowerMod());
        Destroy(gameObject, 1f);
    }
}
