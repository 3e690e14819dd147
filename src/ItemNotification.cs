using TMPro;
using UnityEngine;

public class ItemNotification : MonoBehaviour
{
    public tk2dSprite CurrencySprite;
    public TextMeshPro AmountText;

    public void GoWith(CurrencyType type, int amount)
    {
        CurrencySprite.SetSprite(type.GetIconForCurrency());
        AmountText.SetText("+" + amount);
        AmountText.colorGradient = type.GetGradientForCurrency();

        iTween.MoveBy(gameObject, iTween.Hash("y", 0.8f, "time", 1.2f, "easetype", iTween.EaseType.easeOutCirc));
        FadeSprite spriteFade = CurrencySprite.gameObject.AddComponent<FadeSprite>();
        spriteFade.SetParams(1, 0, 0.4f);
        spriteFade.fadeDelay = 0.8f;
        AmountText.gameObject.AddComponent<FadeText>().SetParams(1, 0, 0.4f, 0.8f);
        Destroy(gameObject, 1.3f);
    }
}
