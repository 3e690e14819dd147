using System;
using System.Collections;
using TMPro;
using UnityEngine;

public class AppraiserItem : MonoBehaviour
{
	public TextMeshPro ItemName;

	public TextMeshPro GoldValue;

	public TextMeshPro PowerValue;

	public TextMeshPro ThoughtValue;

	public TextMeshPro DustValue;

	public float RiseToY = 0.6f;

	public float TimeShown = 1.2f;

	internal void GoWith(LootTemplate item)
	{
		ItemName.SetText(item.LootName);
		ItemName.colorGradient = Helpers.GetGradientForRarity(item.Rarity);
		ShowValue(GoldValue, CurrencyType.Gold, Convert.ToInt32(item.GoldValue * 1.35f));
		ShowValue(PowerValue, CurrencyType.Power, item.PowerValue);
		ShowValue(ThoughtValue, CurrencyType.Thought, item.ThoughtValue);
		ShowValue(DustValue, CurrencyType.Dust, item.DustValue);

		base.transform.localScale = Vector3.one * 0.5f;
		iTween.MoveTo(base.gameObject, iTween.Hash("y", RiseToY, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo(base.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		StartCoroutine(FadeAway());
	}

	private void ShowValue(TextMeshPro valueText, CurrencyType currency, int amount)
	{
		valueText.gameObject.SetActive(amount > 0);
		valueText.SetText("+" + amount);
		valueText.colorGradient = currency.GetGradientForCurrency();
	}

	private IEnumerator FadeAway()
	{
		yield return new WaitForSeconds(TimeShown);
		foreach (TextMeshPro text in GetComponentsInChildren<TextMeshPro>())
		{
			text.gameObject.AddComponent<FadeText>().SetParams(1f, 0f, 0.3f);
		}
		foreach (tk2dSprite sprite in GetComponentsInChildren<tk2dSprite>())
		{
			sprite.gameObject.AddComponent<FadeSprite>().SetParams(1f, 0f, 0.3f);
		}
		UnityEngine.Object.Destroy(base.gameObject, 0.35f);
	}
}
