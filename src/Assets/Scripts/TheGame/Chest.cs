using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chest : CorridorCollidable
{
    public tk2dSprite ChestSprite;

    private int chestLevel;
    private bool ultra;
    private List<Lock> locks = new List<Lock>();

    public void Init(int chestLevel)
    {
        Dungeon dungeon = Dungeon.GetCurrentDungeon();
        this.chestLevel = chestLevel;
        if (Filter.Get().HasToken("Uberchests") && dungeon.CurrentQuality >= 150 && !dungeon.DoneUltraMythic)
        {
            ultra = Random.Range(1, 11) > 8 || dungeon.CurrentlyIncludedQuests.Exists(q => q.UltraMythicForce);
        }

        int lockCount = chestLevel;
        if (ultra)
        {
            dungeon.DoneUltraMythic = true;
            this.chestLevel = 99;
            lockCount = 5;
        }
        lockCount = Mathf.Max(1, lockCount + Filter.Get().ChestExtraLocks());

        ChestSprite.SetSprite(SpriteName("Closed"));
        for (int i = 0; i < lockCount; i++)
        {
            Lock newLock = Instantiate(PrefabManager.Get().LockPrefab);
            newLock.transform.parent = transform;
            newLock.transform.localPosition = new Vector3(0, 0.6f + i * 0.3f, -0.1f - i * 0.01f);
            locks.Add(newLock);
        }
    }

    private string SpriteName(string state)
    {
        return (ultra ? "UltraChest_" : "Chest" + chestLevel + "_") + state;
    }

    public override void SetEngaged()
    {
        base.SetEngaged();
        if (!ThePlayer.Get().HasDoneTutorial(4))
        {
            Instantiate(PrefabManager.Get().TutorialPrefabs[3]);
        }
    }

    public bool Unlock(int length)
    {
        if (Handled)
        {
            return false;
        }

        int picks = length;
        if (Random.Range(1, 101) <= Filter.Get().LockpickChance())
        {
            picks++;
        }
        for (int i = 0; i < picks && locks.Count > 0; i++)
        {
            Lock topLock = locks[locks.Count - 1];
            locks.RemoveAt(locks.Count - 1);
            topLock.Unlock();
            Jukebox.Get().PlayWithPitch("KeyTry", 1f, 1f + locks.Count * 0.08f);
        }

        if (locks.Count > 0)
        {
            iTween.PunchScale(ChestSprite.gameObject, iTween.Hash("amount", new Vector3(0.2f, 0.2f, 0f), "time", 0.3f));
            return false;
        }

        Handled = true;
        StartCoroutine(Open());
        return true;
    }

    private IEnumerator Open()
    {
        ChestSprite.SetSprite(SpriteName("Open"));
        iTween.PunchScale(ChestSprite.gameObject, iTween.Hash("amount", new Vector3(0.5f, 0.5f, 0f), "time", 0.4f));
        Jukebox.Get().Play("RevealerOpen");

        QuestObserver.Get().NotifyChestOpened(new ChestOpenData() { timeEngaged = TimeEngaged, wasUltra = ultra });

        yield return new WaitForSeconds(0.3f);

        int payouts = 1;
        if (Filter.Get().ChestsAreRich())
        {
            payouts++;
        }
        if (ultra)
        {
            payouts = 8;
        }

        Dungeon dungeon = Dungeon.GetCurrentDungeon();
        for (int i = 0; i < payouts; i++)
        {
            CurrencyType currencyType = dungeon.ChestCurrencyRollchart.Roll();
            int amount = Mathf.RoundToInt(dungeon.GetCurrencyAmountFor(currencyType, chestLevel) * AmountModFor(currencyType));
            if (amount > 0)
            {
                ThePlayer.Get().AddCurrency(currencyType, amount);
                PlayerBar.Get().FlashCurrency(currencyType);

                ItemNotification notification = Instantiate(PrefabManager.Get().ItemNotificationPrefab);
                notification.transform.position = (transform.position + new Vector3(0, 0.8f, 0)).OnLayer(Layers.CorridorNotifications - 0.1f * i);
                notification.GoWith(currencyType, amount);
                Jukebox.Get().PlayWithPitch("ChestLoot", 1f, 1f + i * 0.08f);
            }
            yield return new WaitForSeconds(0.25f);
        }

        DropLoot();
        yield return new WaitForSeconds(0.4f);

        InteractionController.Get().NotifyChestAndLootComplete(this);
    }

    private float AmountModFor(CurrencyType currencyType)
    {
        switch (currencyType)
        {
            case CurrencyType.Gold:
                return Filter.Get().GoldAmountMod();
            case CurrencyType.Power:
                return Filter.Get().PowerAmountMod();
            case CurrencyType.Thought:
                return Filter.Get().ThoughtAmountMod();
            default:
                return Filter.Get().DustAmountMod();
        }
    }
}
