// Stand-in for 2D Toolkit's tk2dUIScrollbar (UI plug-in): a 0..1 value that moves the thumb along the bar and follows drags from the host's finger.
using UnityEngine;

public class tk2dUIScrollbar : MonoBehaviour
{
    public tk2dUIItem barUIItem;

    public tk2dUIItem thumbBtn;

    public Transform thumbTransform;

    // The bar's length in the thumb's parent's local units.
    public float scrollBarLength = 1f;

    public bool vertical;

    [SerializeField]
    private float m_Value;

    public event System.Action<tk2dUIScrollbar> OnScroll;

    public float Value
    {
        get { return m_Value; }
        set
        {
            float clamped = Mathf.Clamp01(value);
            bool changed = clamped != m_Value;
            m_Value = clamped;
            PlaceThumb();
            if (changed)
            {
                OnScroll?.Invoke(this);
            }
        }
    }

    public void SetScrollPercentWithoutEvent(float newScrollPercent)
    {
        m_Value = Mathf.Clamp01(newScrollPercent);
        PlaceThumb();
    }

    private void Awake()
    {
        PlaceThumb();
    }

    // A drag of worldDelta: the part along the bar (right, or down when vertical), in the bar's local units, over its length.
    internal void Drag(Vector3 worldDelta)
    {
        if (scrollBarLength <= 0f)
        {
            return;
        }
        Transform space = thumbTransform != null && thumbTransform.parent != null ? thumbTransform.parent : transform;
        Vector3 origin = space.position;
        Vector3 localDelta = space.InverseTransformPoint(origin + worldDelta) - space.InverseTransformPoint(origin);
        float along = vertical ? -localDelta.y : localDelta.x;
        Value = m_Value + along / scrollBarLength;
    }

    private void PlaceThumb()
    {
        if (thumbTransform == null)
        {
            return;
        }
        Vector3 p = thumbTransform.localPosition;
        if (vertical)
        {
            p.y = -m_Value * scrollBarLength;
        }
        else
        {
            p.x = m_Value * scrollBarLength;
        }
        thumbTransform.localPosition = p;
    }
}
