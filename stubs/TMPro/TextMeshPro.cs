// Stand-in for TextMesh Pro's TextMeshPro and VertexGradient (text plug-in): text, colour, gradient and size kept as plain state; nothing is drawn.
using System;
using UnityEngine;

namespace TMPro
{
    [Serializable]
    public struct VertexGradient
    {
        public Color topLeft;
        public Color topRight;
        public Color bottomLeft;
        public Color bottomRight;

        public VertexGradient(Color color)
        {
            topLeft = color;
            topRight = color;
            bottomLeft = color;
            bottomRight = color;
        }

        public VertexGradient(Color color0, Color color1, Color color2, Color color3)
        {
            topLeft = color0;
            topRight = color1;
            bottomLeft = color2;
            bottomRight = color3;
        }
    }

    // No SetText here: the game's own SetText extension methods must stay reachable.
    [RequireComponent(typeof(Renderer))]
    public class TextMeshPro : MonoBehaviour
    {
        [SerializeField]
        private string m_Text = "";

        [SerializeField]
        private Color m_Color = Color.white;

        [SerializeField]
        private VertexGradient m_ColorGradient = new VertexGradient(Color.white);

        [SerializeField]
        private float m_FontSize = 36f;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public VertexGradient colorGradient
        {
            get { return m_ColorGradient; }
            set { m_ColorGradient = value; }
        }

        public float fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }
    }
}
