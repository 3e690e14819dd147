using UnityEngine;

public class ShockSpell : Spell
{
    void Start()
    {
        ThePlayer.Get().SetLibraryEntryDiscovered(SpellName);

        var targets = FindTargets(Filter.Get().ShockWholeScreen());
        if (targets.Count == 0)
        {
            Jukebox.Get().Play("Denied");
            Destroy(gameObject);
            return;
        }

        Jukebox.Get().Play("Shock");
        FlashCorridor(Helpers.GetColorForElement(Element.Electric));
        foreach (var mob in targets)
        {
            mob.Shocked(Filter.Get().ShockTime());
        }
        Destroy(gameObject, 1f);
    }
}
