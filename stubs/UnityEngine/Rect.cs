// Stand-in for UnityEngine.Rect (Unity engine): only the members the game calls.
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }

        public float xMin => x;
        public float xMax => x + width;
        public float yMin => y;
        public float yMax => y + height;

        public bool Contains(Vector2 point) =>
            point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;

        public bool Contains(Vector3 point, bool allowInverse)
        {
            if (!allowInverse) return Contains(new Vector2(point.x, point.y));
            bool inX = width < 0f ? (point.x <= xMin && point.x > xMax) : (point.x >= xMin && point.x < xMax);
            bool inY = height < 0f ? (point.y <= yMin && point.y > yMax) : (point.y >= yMin && point.y < yMax);
            return inX && inY;
        }
    }
}
