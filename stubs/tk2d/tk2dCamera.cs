// Stand-in for 2D Toolkit's tk2dCamera (sprite plug-in): its zoom divides the engine camera's orthographic size (100 pixels a unit at zoom 1).
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class tk2dCamera : MonoBehaviour
{
    [SerializeField]
    private float m_ZoomFactor = 1f;

    private int appliedHeight = -1;

    public float ZoomFactor
    {
        get { return m_ZoomFactor; }
        set
        {
            m_ZoomFactor = value;
            Apply();
        }
    }

    private void Awake()
    {
        Apply();
    }

    // Keeps the zoom when the screen changes size.
    private void LateUpdate()
    {
        if (appliedHeight != Screen.height)
        {
            Apply();
        }
    }

    private void Apply()
    {
        Camera cam = GetComponent<Camera>();
        if (cam == null || m_ZoomFactor <= 0f)
        {
            return;
        }
        cam.orthographicSize = Screen.height / 200f / m_ZoomFactor;
        appliedHeight = Screen.height;
    }
}
