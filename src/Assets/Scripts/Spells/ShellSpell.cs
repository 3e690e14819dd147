using UnityEngine;

public class ShellSpell : Spell
{
    void Start()
    {
        ThePlayer.Get().SetLibraryEntryDiscovered(SpellName);
        Jukebox.Get().Play("Shock");
        FlashCorridor(Helpers.GetColorForElement(Element.Magical));

        var controller = InteractionController.Get();
        controller.ForceShieldBoost(Filter.Get().MaxShields());
        controller.ShellUp();
        Destroy(gameObject, 1f);
    }
}
