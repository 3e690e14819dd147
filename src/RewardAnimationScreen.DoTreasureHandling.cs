using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class RewardAnimationScreen {

	IEnumerator DoTreasureHandling() {
		Jukebox.Get().Play("RevealerOpen", 1.0f);
		rewardSprite.SetSprite("LargeChest_Open");
		iTween.PunchScale(rewardSprite.gameObject, iTween.Hash("amount", new Vector3(0.4f, 0.4f, 0), "time", 0.6f));
		Shaker.Get().RequestCameraShake(new Vector3(0.5f, 0.5f, 0), 0.5f, JuicePriority.CriticallyImportant, false);

		yield return new WaitForSeconds(0.6f);

		int index = 0;
		foreach (KeyValuePair<CurrencyType, int> treasure in currentQuest.GetAdditionalRewards()) {
			ItemNotification currencyAdd = Instantiate(PrefabManager.Get().ItemNotificationPrefab);
			currencyAdd.transform.parent = rewardSprite.transform;
			currencyAdd.transform.localPosition = Vector3.zero;
			currencyAdd.transform.Translate(0, 0, -1 + -0.1f * index);
			currencyAdd.GoWith(treasure.Key, treasure.Value);

			if (treasure.Key == CurrencyType.Dust) {
				Jukebox.Get().Play("DustGet");
			} else {
				Jukebox.Get().Play("MobMoney");
			}
			PlayerBar.Get().FlashCurrency(treasure.Key);

			ThePlayer.Get().AddCurrency(treasure.Key, treasure.Value);
			index++;
			yield return new WaitForSeconds(0.4f);
		}

		Jukebox.Get().Play("SwishIn", 0.6f);
		iTween.MoveBy(returnHomeButton.gameObject, iTween.Hash("y", 10, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));	//panel sliding in
	}
}
