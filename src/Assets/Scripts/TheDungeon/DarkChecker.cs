using UnityEngine;

public class DarkChecker : MonoBehaviour
{
    public tk2dSprite DarkSprite;
    public float DarkAlpha = 0.55f;

    private bool dark;

    void Start()
    {
        DarkSprite.color = DarkSprite.color.WithA(0);
        Check();
    }

    public void Check()
    {
        if (dark || !Filter.Get().effects.ContainsKey("Dark"))
        {
            return;
        }
        dark = true;
        DarkSprite.gameObject.AddComponent<FadeSprite>().SetParams(0, DarkAlpha, 1.5f);
    }
}
