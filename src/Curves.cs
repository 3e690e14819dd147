using UnityEngine;

// Easing from start to end as value goes from 0 to 1.
public static class Curves
{
    public static float linear(float start, float end, float value)
    {
        return Mathf.Lerp(start, end, value);
    }

    public static float easeInQuad(float start, float end, float value)
    {
        return start + (end - start) * value * value;
    }

    public static float easeInCubic(float start, float end, float value)
    {
        return start + (end - start) * value * value * value;
    }

    public static float easeInSine(float start, float end, float value)
    {
        return start + (end - start) * (1f - Mathf.Cos(value * Mathf.PI / 2f));
    }

    public static float easeOutSine(float start, float end, float value)
    {
        return start + (end - start) * Mathf.Sin(value * Mathf.PI / 2f);
    }

    public static float easeInOutSine(float start, float end, float value)
    {
        return start + (end - start) * (1f - Mathf.Cos(value * Mathf.PI)) / 2f;
    }

    public static float easeInExpo(float start, float end, float value)
    {
        return value <= 0f ? start : start + (end - start) * Mathf.Pow(2f, 10f * (value - 1f));
    }

    public static float easeOutExpo(float start, float end, float value)
    {
        return value >= 1f ? end : start + (end - start) * (1f - Mathf.Pow(2f, -10f * value));
    }

    public static float easeInCirc(float start, float end, float value)
    {
        return start + (end - start) * (1f - Mathf.Sqrt(1f - value * value));
    }

    public static float easeOutCirc(float start, float end, float value)
    {
        value -= 1f;
        return start + (end - start) * Mathf.Sqrt(1f - value * value);
    }

    public static float easeInOutCirc(float start, float end, float value)
    {
        value *= 2f;
        if (value < 1f)
        {
            return start + (end - start) / 2f * (1f - Mathf.Sqrt(1f - value * value));
        }
        value -= 2f;
        return start + (end - start) / 2f * (Mathf.Sqrt(1f - value * value) + 1f);
    }
}
