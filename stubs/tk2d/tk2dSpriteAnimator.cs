// Stand-in for 2D Toolkit's tk2dSpriteAnimator (sprite plug-in): remembers the clip asked for; nothing animates.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    [SerializeField]
    private string m_ClipName = "";

    [SerializeField]
    private bool m_Playing;

    [SerializeField]
    private int m_Frame;

    public tk2dBaseSprite Sprite
    {
        get { return GetComponent<tk2dBaseSprite>(); }
    }

    public bool Playing
    {
        get { return m_Playing; }
    }

    public string CurrentClipName
    {
        get { return m_ClipName; }
    }

    public void Play(string name)
    {
        m_ClipName = name ?? "";
        m_Frame = 0;
        m_Playing = m_ClipName.Length > 0;
    }

    // Replays the last clip, if there was one.
    public void Play()
    {
        Play(m_ClipName);
    }

    public void Stop()
    {
        m_Playing = false;
    }

    public void SetFrame(int currFrame)
    {
        m_Frame = currFrame;
    }
}
