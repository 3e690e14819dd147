// Stand-in for Mathfx (Unify community script): easing helpers.
using UnityEngine;

public static class Mathfx
{
    // Eases in: a cosine curve from start to end as value goes from 0 to 1.
    public static float Coserp(float start, float end, float value)
    {
        return Mathf.Lerp(start, end, 1f - Mathf.Cos(value * Mathf.PI * 0.5f));
    }
}
