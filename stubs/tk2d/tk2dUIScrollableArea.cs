// Stand-in for 2D Toolkit's tk2dUIScrollableArea (UI plug-in): scroll settings and the measured height of its content; nothing scrolls.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public GameObject contentContainer;

    [SerializeField]
    private bool m_AllowSwipeScrolling = true;

    [SerializeField]
    private float m_ContentLength;

    public bool allowSwipeScrolling
    {
        get { return m_AllowSwipeScrolling; }
        set { m_AllowSwipeScrolling = value; }
    }

    public float ContentLength
    {
        get { return m_ContentLength; }
        set { m_ContentLength = value; }
    }

    // The vertical extent, in world units, of the Renderer bounds of everything active under contentContainer (0 if none).
    public float MeasureContentLength()
    {
        if (contentContainer == null)
        {
            return 0f;
        }
        bool any = false;
        float bottom = 0f, top = 0f;
        foreach (Renderer r in contentContainer.GetComponentsInChildren<Renderer>())
        {
            Bounds b = r.bounds;
            float lo = Mathf.Min(b.min.y, b.max.y), hi = Mathf.Max(b.min.y, b.max.y);
            bottom = any ? Mathf.Min(bottom, lo) : lo;
            top = any ? Mathf.Max(top, hi) : hi;
            any = true;
        }
        return any ? top - bottom : 0f;
    }
}
