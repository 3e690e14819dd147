using UnityEngine;

public class FoodSpell : Spell
{
    public float ProgressBoost = 0.1f;

    void Start()
    {
        ThePlayer.Get().SetLibraryEntryDiscovered(SpellName);
        InteractionController.Get().FlashAndBoost(ProgressBoost * Filter.Get().FoodEffectBonus());
        Destroy(gameObject, 1f);
    }
}
