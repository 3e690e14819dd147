using UnityEngine;
using TMPro;

public class CreditBaloon : MonoBehaviour {

	public TextMeshPro FirstLine;
	public TextMeshPro SecondLine;
	public TextMeshPro ThirdLine;
	public TextMeshPro FourthLine;
	public TextMeshPro SingleLine;
	public tk2dSprite PayloadSprite;

	public float RiseDistance = 6f;
	public float RiseTime = 1.5f;

	internal void Go(string a, string b, string c, string d, string spriteName){
		FirstLine.SetText(a);
		SecondLine.SetText(b);
		ThirdLine.SetText(c);
		FourthLine.SetText(d);
		SingleLine.SetText(string.Empty);
		Rise(spriteName);
	}

	internal void GoSingleLine(string text, string spriteName){
		FirstLine.SetText(string.Empty);
		SecondLine.SetText(string.Empty);
		ThirdLine.SetText(string.Empty);
		FourthLine.SetText(string.Empty);
		SingleLine.SetText(text);
		Rise(spriteName);
	}

	void Rise(string spriteName){
		PayloadSprite.SetSprite(spriteName);

		Vector3 hoverPosition = transform.position;
		transform.position = hoverPosition + Vector3.down * RiseDistance;
		iTween.MoveTo(gameObject, iTween.Hash("position", hoverPosition, "time", RiseTime, "easetype", iTween.EaseType.easeOutSine));
		FadeAll(0f, 1f, RiseTime);
		Jukebox.Get().Play("SwishIn", 0.6f);
	}

	// Knocked down when the attackers reached it, else it drifts away.
	internal void Depart(bool boffed){
		iTween.Stop(gameObject);
		iTween.MoveBy(gameObject, iTween.Hash("y", boffed ? -RiseDistance : RiseDistance, "time", 1f, "easetype", iTween.EaseType.easeInSine));
		if (boffed){
			iTween.RotateBy(gameObject, iTween.Hash("z", 0.1f, "time", 1f));
		}
		FadeAll(1f, 0f, 0.8f);
		Jukebox.Get().Play("SwishOut", 0.6f);
		Destroy(gameObject, 1f);
	}

	void FadeAll(float from, float to, float time){
		foreach (TextMeshPro text in GetComponentsInChildren<TextMeshPro>()){
			text.gameObject.AddComponent<FadeText>().SetParams(from, to, time);
		}
		PayloadSprite.gameObject.AddComponent<FadeSprite>().SetParams(from, to, time);
	}
}
