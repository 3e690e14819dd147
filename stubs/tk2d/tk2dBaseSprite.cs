// Stand-in for 2D Toolkit's sprites (sprite plug-in): tk2dBaseSprite, tk2dSprite, tk2dClippedSprite and tk2dTiledSprite; art is a blank 1x1 placeholder with plain state.
using System;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dBaseSprite : MonoBehaviour
{
    [SerializeField]
    private tk2dSpriteCollectionData m_Collection;

    [SerializeField]
    private string m_SpriteName = "";

    [SerializeField]
    private Color m_Color = Color.white;

    [SerializeField]
    private Vector3 m_Scale = Vector3.one;

    [SerializeField]
    private bool m_FlipX;

    public Color color
    {
        get { return m_Color; }
        set { m_Color = value; }
    }

    // The sprite's own mesh scale, apart from the transform's.
    public Vector3 scale
    {
        get { return m_Scale; }
        set { m_Scale = value; }
    }

    public bool FlipX
    {
        get { return m_FlipX; }
        set { m_FlipX = value; }
    }

    public tk2dSpriteCollectionData Collection
    {
        get { return m_Collection != null ? m_Collection : tk2dSpriteCollectionData.Default; }
    }

    public int spriteId
    {
        get { return Collection.IdFor(m_SpriteName); }
        set { m_SpriteName = Collection.NameOf(value); }
    }

    public tk2dSpriteDefinition CurrentSprite
    {
        get { return new tk2dSpriteDefinition { name = m_SpriteName }; }
    }

    public tk2dSpriteDefinition GetCurrentSpriteDef()
    {
        return CurrentSprite;
    }

    public int GetSpriteIdByName(string name)
    {
        return Collection.IdFor(name);
    }

    public bool SetSprite(string spriteName)
    {
        m_SpriteName = spriteName ?? "";
        return true;
    }

    public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
    {
        m_Collection = newCollection;
        return SetSprite(spriteName);
    }

    // Local bounds: the nominal 1x1 square centred on the object (the shown part of it, for a clipped sprite, mirrored when flipped), times scale; no depth.
    public Bounds GetBounds()
    {
        Rect shown = ShownPart;
        float x = (shown.x + shown.width / 2f - 0.5f) * m_Scale.x;
        Vector3 center = new Vector3(m_FlipX ? -x : x, (shown.y + shown.height / 2f - 0.5f) * m_Scale.y, 0f);
        Vector3 size = new Vector3(Math.Abs(shown.width * m_Scale.x), Math.Abs(shown.height * m_Scale.y), 0f);
        return new Bounds(center, size);
    }

    // The part of the unit square that is shown, in 0..1 units from its bottom left corner.
    internal virtual Rect ShownPart
    {
        get { return new Rect(0f, 0f, 1f, 1f); }
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    [SerializeField]
    private Rect m_ClipRect = new Rect(0f, 0f, 1f, 1f);

    // The shown part of the sprite, in 0..1 units from its bottom left corner.
    public Rect ClipRect
    {
        get { return m_ClipRect; }
        set { m_ClipRect = value; }
    }

    internal override Rect ShownPart
    {
        get
        {
            float xMin = Mathf.Clamp01(m_ClipRect.xMin), xMax = Mathf.Clamp01(m_ClipRect.xMax);
            float yMin = Mathf.Clamp01(m_ClipRect.yMin), yMax = Mathf.Clamp01(m_ClipRect.yMax);
            return new Rect(xMin, yMin, Math.Max(0f, xMax - xMin), Math.Max(0f, yMax - yMin));
        }
    }
}

public class tk2dTiledSprite : tk2dBaseSprite
{
    [SerializeField]
    private Vector2 m_Dimensions = new Vector2(100f, 100f);

    // The tiled area in pixels (state only: the bounds stay the nominal square).
    public Vector2 dimensions
    {
        get { return m_Dimensions; }
        set { m_Dimensions = value; }
    }
}
