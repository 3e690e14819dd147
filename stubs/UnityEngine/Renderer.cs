// Stand-in for UnityEngine.Renderer and the art behind it (Unity engine): nothing is drawn; state and nominal bounds only.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        [SerializeField]
        private Material m_Material;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isVisible
        {
            get { return m_Enabled && gameObject.activeInHierarchy; }
        }

        public Material material
        {
            get { return m_Material ?? (m_Material = new Material()); }
            set { m_Material = value; }
        }

        // A sprite's own bounds where there is one, else a unit square around the transform.
        public Bounds bounds
        {
            get
            {
                tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
                Bounds local = sprite != null ? sprite.GetBounds() : new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f));
                return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(transform.lossyScale, local.size));
            }
        }
    }

    public class Material : Object
    {
        internal Material()
        {
        }

        public Material(Shader shader)
        {
        }

        public Texture mainTexture { get; set; } = new Texture2D(1, 1, TextureFormat.ARGB32, false, false);
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public enum TextureFormat
    {
        ARGB32 = 5
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                for (int col = 0; col < blockWidth; col++)
                {
                    int px = x + col, py = y + row;
                    block[row * blockWidth + col] = px < width && py < height ? pixels[py * width + px] : new Color(0f, 0f, 0f, 0f);
                }
            }
            return block;
        }

        public void SetPixels(Color[] colors)
        {
            pixels = (Color[])colors.Clone();
        }

        public void Apply()
        {
        }
    }

    public class Mesh : Object
    {
        public Vector2[] uv { get; set; } = new Vector2[0];
    }

    public class MeshFilter : Component
    {
        private Mesh instance;

        public Mesh mesh
        {
            get { return instance ?? (instance = new Mesh()); }
        }
    }

    public class TextAsset : Object
    {
        private readonly string contents;

        public TextAsset(string text)
        {
            contents = text;
        }

        public string text
        {
            get { return contents; }
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    public enum Space
    {
        World = 0,
        Self = 1
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            return layerName == "UI" ? 5 : layerName == "Default" ? 0 : -1;
        }
    }
}
