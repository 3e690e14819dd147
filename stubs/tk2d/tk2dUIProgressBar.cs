// Stand-in for 2D Toolkit's tk2dUIProgressBar (UI plug-in), with the game's BackgroundSprite addition: a 0..1 value shown by clipping the bar sprite.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
    public tk2dClippedSprite clippedSpriteBar;

    public tk2dSprite BackgroundSprite;

    [SerializeField]
    private float m_Value;

    public float Value
    {
        get { return m_Value; }
        set
        {
            m_Value = Mathf.Clamp01(value);
            ShowValue();
        }
    }

    public void FadeElementsTo(float alpha)
    {
        if (clippedSpriteBar != null)
        {
            Color c = clippedSpriteBar.color;
            c.a = alpha;
            clippedSpriteBar.color = c;
        }
        if (BackgroundSprite != null)
        {
            Color c = BackgroundSprite.color;
            c.a = alpha;
            BackgroundSprite.color = c;
        }
    }

    private void Awake()
    {
        ShowValue();
    }

    private void ShowValue()
    {
        if (clippedSpriteBar != null)
        {
            clippedSpriteBar.ClipRect = new Rect(0f, 0f, m_Value, 1f);
        }
    }
}
