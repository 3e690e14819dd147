using UnityEngine;

public class ClosableGui : MonoBehaviour
{
    public virtual void Close()
    {
    }

    // The GUI is destroyed straight after, so the seek runs on the input manager.
    protected void ZoomBack()
    {
        MainInputManager input = MainInputManager.Get();
        input.CheekyRoute(0.2f, input.CameraParent.transform.position, Ark.Get().GetHomeCameraScale());
    }
}
