// Stand-in for 2D Toolkit's tk2dTextMesh (sprite plug-in): the text is kept; nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
    [SerializeField]
    private string m_Text = "";

    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? ""; }
    }
}
