using UnityEngine;
using System.Collections;

public partial class TwentyEndLevel {

	IEnumerator Tot() {
		yield return new WaitForSeconds(0.8f);

		// Count up this run's distance.
		int distance = Mathf.RoundToInt(RoomController.Get().totalDistanceRan * 2);
		float timeCounting = 0;
		while (timeCounting < 1f) {
			WinText.SetText(Mathf.RoundToInt(Curves.easeOutCirc(0, distance, timeCounting)));
			timeCounting += Time.deltaTime;
			yield return 0;
		}
		WinText.SetText(distance);

		// New bests.
		if (distance > previousDungeonBest) {
			player.data.BestDistances[CurrentDungeon.Template.DungeonName] = distance;
			DungeonBestValue.SetText(distance);
			DungeonBestValue.SwellText(false, true);
			Jukebox.Get().Play("ModifierAdded");
		}
		if (distance > previousAllTime) {
			AllTimeBestText.SetText(distance);
			AllTimeBestText.SwellText(false, true);
		}
		player.Flush();

		yield return new WaitForSeconds(0.4f);

		// The quests we took in, passed or failed.
		int index = 0;
		foreach (Quest q in CurrentDungeon.CurrentlyIncludedQuests) {
			SingleQuestPanel panel = Instantiate(PrefabManager.Get().SingleQuestPanel);
			panel.transform.parent = transform;
			panel.transform.localPosition = new Vector3(offscreenAmount, -0.8f - 1.2f * index, -0.1f);
			panel.GetComponent<Collider>().enabled = false;
			panel.ShowQuestStats(q);
			questPanels.Add(panel);

			Jukebox.Get().Play("SwishIn", 0.6f);
			iTween.MoveBy(panel.gameObject, iTween.Hash("x", -offscreenAmount, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
			yield return new WaitForSeconds(0.5f);

			if (q.IsQuestComplete()) {
				panel.SyncToSuccess();
				Jukebox.Get().Play("QuestComplete");
			}
			else {
				panel.SyncToFail();
			}
			index++;
			yield return new WaitForSeconds(0.3f);
		}

		if (!player.HasDoneTutorial(6)) {
			TutorialTweaks = true;
			Instantiate(PrefabManager.Get().TutorialPrefabs[5]);
			while (TutorialTweaks) {
				yield return 0;
			}
		}

		// Buttons back.
		if (completedQuests.Count == 0) {
			retryDungeonButton.gameObject.SetActiveRecursively(true);
			iTween.PunchScale(retryDungeonButton.gameObject, iTween.Hash("amount", new Vector3(0.3f, 0.3f, 0), "time", 0.4f));
		}
		returnHomeButton.gameObject.SetActiveRecursively(true);
		iTween.PunchScale(returnHomeButton.gameObject, iTween.Hash("amount", new Vector3(0.3f, 0.3f, 0), "time", 0.4f));
	}
}
