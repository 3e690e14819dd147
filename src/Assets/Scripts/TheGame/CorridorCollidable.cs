using TMPro;
using UnityEngine;

public class CorridorCollidable : MonoBehaviour
{
    public bool IsEngaged;
    public bool Handled;
    public float TimeEngaged;

    public virtual void SetEngaged()
    {
        IsEngaged = true;
    }

    protected virtual void Update()
    {
        if (IsEngaged && !Handled)
        {
            TimeEngaged += Time.deltaTime;
        }
    }

    protected void DropLoot()
    {
        RollChart<LootTemplate> chart = Dungeon.GetCurrentDungeon().LootRollchart;
        LootTemplate loot = chart.Roll();
        int rerolls = Filter.Get().LootRerolls();
        for (int i = 0; i < Mathf.Abs(rerolls); i++)
        {
            LootTemplate reroll = chart.Roll();
            if (rerolls > 0 && reroll.Rarity > loot.Rarity || rerolls < 0 && reroll.Rarity < loot.Rarity)
            {
                loot = reroll;
            }
        }
        ThePlayer.Get().AddLootItem(loot);

        TextMeshPro lootText = Instantiate(PrefabManager.Get().GenericSmallNotifier);
        lootText.text = loot.LootName;
        lootText.colorGradient = Helpers.GetGradientForRarity(loot.Rarity);
        lootText.transform.position = (transform.position + new Vector3(0, 1.2f, 0)).OnLayer(Layers.CorridorNotifications);
        Jukebox.Get().Play("SecondCoinDrop");
    }
}
