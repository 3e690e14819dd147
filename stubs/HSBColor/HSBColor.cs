// Stand-in for HSBColor (Unify community script): a colour as hue, saturation, brightness and alpha, lerped in that space.
using UnityEngine;

[System.Serializable]
public struct HSBColor
{
    public float h;
    public float s;
    public float b;
    public float a;

    public HSBColor(float h, float s, float b, float a)
    {
        this.h = h;
        this.s = s;
        this.b = b;
        this.a = a;
    }

    public static HSBColor FromColor(Color color)
    {
        float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
        float min = Mathf.Min(color.r, Mathf.Min(color.g, color.b));
        float range = max - min;
        float hue = 0f;
        if (range > 0f)
        {
            if (max == color.r)
            {
                hue = (color.g - color.b) / range / 6f;
            }
            else if (max == color.g)
            {
                hue = ((color.b - color.r) / range + 2f) / 6f;
            }
            else
            {
                hue = ((color.r - color.g) / range + 4f) / 6f;
            }
            if (hue < 0f)
            {
                hue += 1f;
            }
        }
        return new HSBColor(hue, max > 0f ? range / max : 0f, max, color.a);
    }

    public Color ToColor()
    {
        float hue = (h - Mathf.Floor(h)) * 6f;
        int sector = (int)hue % 6;
        float f = hue - Mathf.Floor(hue);
        float p = b * (1f - s), q = b * (1f - s * f), t = b * (1f - s * (1f - f));
        switch (sector)
        {
            case 0: return new Color(b, t, p, a);
            case 1: return new Color(q, b, p, a);
            case 2: return new Color(p, b, t, a);
            case 3: return new Color(p, q, b, a);
            case 4: return new Color(t, p, b, a);
            default: return new Color(b, p, q, a);
        }
    }

    // Hue takes the shorter way round the colour wheel.
    public static HSBColor Lerp(HSBColor a, HSBColor b, float t)
    {
        float from = a.h, to = b.h;
        if (a.s == 0f)
        {
            from = to;
        }
        else if (b.s == 0f)
        {
            to = from;
        }
        else if (Mathf.Abs(to - from) > 0.5f)
        {
            if (to > from)
            {
                from += 1f;
            }
            else
            {
                to += 1f;
            }
        }
        float hue = Mathf.Lerp(from, to, t);
        return new HSBColor(hue - Mathf.Floor(hue), Mathf.Lerp(a.s, b.s, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
    }
}
