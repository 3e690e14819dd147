using System.Collections.Generic;
using UnityEngine;

public class FlashFreezeSpell : Spell
{
    public float FreezeTime = 5f;

    private float blizzardTimeLeft;
    private List<Mob> frozen = new List<Mob>();

    void Start()
    {
        ThePlayer.Get().SetLibraryEntryDiscovered(SpellName);
        blizzardTimeLeft = Filter.Get().BlizzardTime();

        var targets = FindTargets(false);
        if (targets.Count == 0 && blizzardTimeLeft <= 0)
        {
            Jukebox.Get().Play("Denied");
            Destroy(gameObject);
            return;
        }

        Jukebox.Get().Play("FreezeStart");
        FlashCorridor(new Color(0.6f, 0.6f, 1f));
        foreach (var mob in targets)
        {
            Freeze(mob);
        }
    }

    // upgraded to a blizzard, it goes on freezing whatever comes within reach
    void Update()
    {
        blizzardTimeLeft -= Time.deltaTime;
        if (blizzardTimeLeft <= 0)
        {
            Destroy(gameObject);
            return;
        }
        foreach (var mob in FindTargets(false))
        {
            if (!frozen.Contains(mob))
            {
                Freeze(mob);
            }
        }
    }

    private void Freeze(Mob mob)
    {
        frozen.Add(mob);
        mob.Frozen(FreezeTime * Filter.Get().FreezeTimeMod());
    }
}
