// Stand-in for 2D Toolkit's tk2dUIItem (UI plug-in): a pressable item, pressed by the host's finger through the Host* hooks that stubs/FingerGestures calls.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    private static tk2dUIItem pressed;

    public event System.Action OnDown;

    public event System.Action OnRelease;

    public event System.Action OnClick;

    // The finger went down on hit: the nearest enabled item on it or its parents is pressed.
    internal static void HostDown(GameObject hit)
    {
        pressed = null;
        if (hit == null)
        {
            return;
        }
        for (Transform t = hit.transform; t != null; t = t.parent)
        {
            foreach (tk2dUIItem item in t.gameObject.GetComponents<tk2dUIItem>())
            {
                if (item.enabled && item.gameObject.activeInHierarchy)
                {
                    pressed = item;
                    item.OnDown?.Invoke();
                    return;
                }
            }
        }
    }

    // The finger moved by worldDelta: a scrollbar the pressed item belongs to (its thumb, its bar, or on the same GameObject) follows.
    internal static void HostDrag(Vector3 worldDelta)
    {
        tk2dUIItem item = pressed;
        if (item == null)
        {
            return;
        }
        foreach (tk2dUIScrollbar bar in Object.FindObjectsOfType<tk2dUIScrollbar>())
        {
            if (bar.enabled && (bar.thumbBtn == item || bar.barUIItem == item || bar.gameObject == item.gameObject))
            {
                bar.Drag(worldDelta);
            }
        }
    }

    // The finger went up: the pressed item is released and clicked.
    internal static void HostUp()
    {
        tk2dUIItem item = pressed;
        pressed = null;
        if (item == null)
        {
            return;
        }
        item.OnRelease?.Invoke();
        if (item != null)
        {
            item.OnClick?.Invoke();
        }
    }
}
