using System;
using TMPro;

public class AgnetiGui : ClosableGui
{
    public TextMeshPro ShopBlurb;
    public SimpleButton CloseButton;

    void Start()
    {
        MainInputManager.Get().DisablePan = true;
        ShopBlurb.SetText("I don't know much about boats, but I do like to grow plants. Rest here a while");
        CloseButton.tappable.OnTap += closeButton_OnTap;
    }

    private void closeButton_OnTap(object sender, EventArgs e)
    {
        ZoomBack();
        MainInputManager.Get().DisablePan = false;
        Destroy(gameObject);
    }

    public override void Close()
    {
        closeButton_OnTap(null, null);
    }
}
