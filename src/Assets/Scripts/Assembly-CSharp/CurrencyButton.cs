using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CurrencyButton : MonoBehaviour
{
    public FingerTappable tappable;
    public tk2dSprite ButtonSprite;
    public TextMeshPro ButtonText;

    // The cost slots beside the button's text, filled left to right.
    public List<CostSlot> Costs;

    [System.Serializable]
    public class CostSlot
    {
        public tk2dSprite Icon;
        public TextMeshPro Amount;

        internal void Show(bool show)
        {
            Icon.gameObject.SetActive(show);
            Amount.gameObject.SetActive(show);
        }
    }

    internal void ShowNoCurrency(string text)
    {
        ButtonText.SetText(text);
        foreach (CostSlot slot in Costs)
        {
            slot.Show(false);
        }
    }

    internal void ShowCurrency(int gold, int power, int thought, int dust = 0)
    {
        int[] amounts = { gold, power, thought, dust };
        CurrencyType[] types = { CurrencyType.Gold, CurrencyType.Power, CurrencyType.Thought, CurrencyType.Dust };

        int used = 0;
        for (int i = 0; i < amounts.Length; i++)
        {
            if (amounts[i] == 0)
            {
                continue;
            }
            CostSlot slot = Costs[used];
            slot.Show(true);
            slot.Icon.SetSprite(types[i].GetIconForCurrency());
            slot.Amount.SetText(amounts[i]);
            slot.Amount.colorGradient = types[i].GetGradientForCurrency();
            used++;
        }
        for (int i = used; i < Costs.Count; i++)
        {
            Costs[i].Show(false);
        }
    }

    internal void FadeElementsTo(float fadeAmount)
    {
        ButtonSprite.color = ButtonSprite.color.WithA(fadeAmount);
        ButtonText.color = ButtonText.color.WithA(fadeAmount);
        foreach (CostSlot slot in Costs)
        {
            slot.Icon.color = slot.Icon.color.WithA(fadeAmount);
            slot.Amount.color = slot.Amount.color.WithA(fadeAmount);
        }
    }
}
