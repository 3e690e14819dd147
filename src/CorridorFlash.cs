using UnityEngine;

public class CorridorFlash : MonoBehaviour
{
    public tk2dSprite _sprite;
    public float targetAlpha = 0.5f;
    public float timeAlphaHold = 0.01f;
    public float alphaTimeIn = 0.01f;
    public float alphaTimeOut = 0.1f;

    private Color flashColor;

    void Awake()
    {
        transform.position = Locator.CorridorFlashPosition();
        _sprite.scale = new Vector3(Locator.CorridorFlashXScale(), Locator.CorridorFlashYScale(), 1);
        _sprite.color = _sprite.color.WithA(0);
    }

    public void Go(Color c, bool persistent = false)
    {
        flashColor = c;
        if (persistent)
        {
            PersistentFlashManager.Register(this);
        }

        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", targetAlpha, "time", alphaTimeIn, "onupdatetarget", gameObject, "onupdate", "FadeTick", "easetype", iTween.EaseType.linear));
        iTween.ValueTo(gameObject, iTween.Hash("delay", alphaTimeIn + timeAlphaHold, "from", targetAlpha, "to", 0f, "time", alphaTimeOut, "onupdatetarget", gameObject, "onupdate", "FadeTick", "easetype", iTween.EaseType.easeInCirc, "oncomplete", "Die", "oncompletetarget", gameObject));
    }

    public void FadeTick(float alpha)
    {
        _sprite.color = flashColor.WithA(alpha);
    }

    public void Die()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Destroy(gameObject);
    }
}
