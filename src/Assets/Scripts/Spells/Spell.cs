using System.Collections.Generic;
using UnityEngine;

public class Spell : MonoBehaviour
{
    public string SpellName;
    public string SpellVariation;

    // the engaged mob, else the nearest one within an arrow's reach; or every mob in view
    protected List<Mob> FindTargets(bool wholeScreen)
    {
        var targets = new List<Mob>();
        var engaged = InteractionController.Get().EngagedCollidable as Mob;
        var from = FindObjectOfType<EngagementWatcher>().transform.position.x;
        var to = wholeScreen ? Locator.RankUpPosition().x + 0.5f : from + 5f;

        foreach (var mob in FindObjectsOfType<Mob>())
        {
            var x = mob.transform.position.x;
            if (mob.Handled || x > to || (x < from && mob != engaged))
            {
                continue;
            }
            targets.Add(mob);
        }
        targets.Sort((l, r) => l.transform.position.x.CompareTo(r.transform.position.x));

        if (!wholeScreen && targets.Count > 1)
        {
            var single = targets.Contains(engaged) ? engaged : targets[0];
            targets = new List<Mob> { single };
        }
        return targets;
    }

    protected void FlashCorridor(Color color)
    {
        CorridorFlash flash = Instantiate(PrefabManager.Get().CorridorFlashPrefab);
        flash.transform.position = Locator.CorridorFlashPosition();
        flash.targetAlpha = 0.6f;
        flash.timeAlphaHold = 0.04f;
        flash.alphaTimeIn = 0.03f;
        flash.alphaTimeOut = 0.2f;
        flash.Go(color, true);
    }
}
