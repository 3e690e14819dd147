using UnityEngine;

public class CorridorShield : MonoBehaviour
{
    public tk2dSprite ShieldSprite;

    internal int Current;

    public void SetTo(int current, int max)
    {
        QuestObserver.Get().NotifyShieldChange(new ShieldChangeData() { OldShield = Current, NewShield = current, MaxShield = max });

        if (current > Current)
        {
            iTween.PunchScale(ShieldSprite.gameObject, iTween.Hash("amount", new Vector3(0.4f, 0.4f, 0f), "time", 0.3f));
        }
        Current = current;

        float fill = (float)current / max;
        ShieldSprite.color = Filter.Get().ShieldColor().WithA(Mathf.Lerp(0.2f, 1f, fill));
        ShieldSprite.scale = Vector3.one * Mathf.Lerp(0.6f, 1f, fill);
    }
}
