using UnityEngine;

public class MistyChecker : MonoBehaviour
{
    public tk2dSprite MistSprite;
    public float MistAlpha = 0.6f;

    private bool misty;

    void Start()
    {
        MistSprite.color = MistSprite.color.WithA(0);
        Check();
    }

    public void Check()
    {
        if (misty || !Filter.Get().effects.ContainsKey("Misty"))
        {
            return;
        }
        misty = true;
        MistSprite.gameObject.AddComponent<FadeSprite>().SetParams(0, MistAlpha, 1.5f);
    }
}
