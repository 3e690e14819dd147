using UnityEngine;

public class MatchToActioner : MonoBehaviour
{
    public static MatchToActioner instance;

    public static MatchToActioner Get()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<MatchToActioner>();
        }
        return instance;
    }

    public void ProcessMatch(TileMatch m)
    {
        var matchType = m.GetMatchType();
        var length = m.matchedTiles.Count;

        int multiplier = 1;
        foreach (var t in m.matchedTiles)
        {
            if (t.multi == MultiplierType.Double)
            {
                multiplier += 1;
            }
            if (t.multi == MultiplierType.Triple)
            {
                multiplier += 2;
            }
        }

        InteractionController.Get().NotifyAction(matchType, length, multiplier);

        if (matchType == TileType.Power)
        {
            GainCurrency(CurrencyType.Power, length, Filter.Get().PowerAmountMod());
        }
        if (matchType == TileType.Thought)
        {
            GainCurrency(CurrencyType.Thought, length, Filter.Get().ThoughtAmountMod());
        }
    }

    // a match of 3 is worth one (plus the artifact bonus), 4 in a row twice that, 5 four times;
    // the amount mods leave fractions, kept in hundredths in the save until they make a whole one
    private void GainCurrency(CurrencyType currency, int length, float amountMod)
    {
        var data = ThePlayer.Get().data;

        int amount = 1 + Filter.Get().BonusPowerAndThought();
        if (length == 4)
        {
            amount *= 2;
        }
        if (length >= 5)
        {
            amount *= 4;
        }
        int progress = (int)(amount * amountMod * 100);

        int gained;
        if (currency == CurrencyType.Power)
        {
            data.CurrentPowerProgress += progress;
            gained = data.CurrentPowerProgress / 100;
            data.CurrentPowerProgress %= 100;
        }
        else
        {
            data.CurrentThoughtProgress += progress;
            gained = data.CurrentThoughtProgress / 100;
            data.CurrentThoughtProgress %= 100;
        }

        if (gained > 0)
        {
            ThePlayer.Get().AddCurrency(currency, gained);
            PlayerBar.Get().FlashCurrency(currency);
        }
    }
}
