using UnityEngine;
using System.Collections;
using System.Linq;
using TMPro;

public class TeamAttacker : MonoBehaviour {

	public TextMeshPro ShoutText;
	public tk2dSprite AttackerPrefab;
	public float TimeToHit = 0.4f;

	internal void GoAgainst(MobTeamTemplate team, string text, CreditBaloon baloon){
		StartCoroutine(Attack(team, text, baloon));
	}

	// The team's recruited mobs leap from the ark at the balloon; each hit pushes the flight on.
	IEnumerator Attack(MobTeamTemplate team, string text, CreditBaloon baloon){
		FlightRunner runner = FindObjectOfType<FlightRunner>();
		int mobsInAllTeams = Repository.Get().GetAllMobTeams().Sum(t => t.GetMobNames().Count());

		ShoutText.SetText(text);
		ShoutText.gameObject.AddComponent<FadeText>().SetParams(0f, 1f, 0.2f);
		yield return new WaitForSeconds(0.8f);

		bool boffed = false;
		foreach (string mobName in team.GetMobNames()){
			if (!ThePlayer.Get().HasRecruitedMob(mobName)){
				continue;
			}
			tk2dSprite attacker = Instantiate(AttackerPrefab);
			attacker.SetSprite(Repository.Get().GetMobByName(mobName).SpriteName);
			attacker.transform.position = runner.TheArk.transform.position.FurtherForwardBy(1f);
			iTween.MoveTo(attacker.gameObject, iTween.Hash("position", baloon.transform.position.FurtherForwardBy(0.5f), "time", TimeToHit, "easetype", iTween.EaseType.easeInQuad));
			Jukebox.Get().Play("Jump", 0.3f);
			yield return new WaitForSeconds(TimeToHit);

			boffed = true;
			runner.BoffProgress += 1f / mobsInAllTeams;
			Jukebox.Get().PlayWithPitch("ArtifactSmallHit", 1f, 0.9f + runner.BoffProgress * 0.4f);
			Shaker.Get().RequestObjectShake(baloon.gameObject, Shaker.Get().XY * 0.3f, 0.2f);
			iTween.MoveBy(attacker.gameObject, iTween.Hash("y", -8f, "time", 1f, "easetype", iTween.EaseType.easeInQuad));
			attacker.gameObject.AddComponent<FadeSprite>().SetParams(1f, 0f, 1f);
			Destroy(attacker.gameObject, 1.1f);
			yield return new WaitForSeconds(0.2f);
		}

		ShoutText.gameObject.AddComponent<FadeText>().SetParams(1f, 0f, 0.2f);
		baloon.Depart(boffed);
		yield return new WaitForSeconds(0.5f);
		runner.GoNext();
	}
}
