// Stand-in for UnityEngine.Camera (Unity engine): an orthographic 2D camera (100 pixels a unit at zoom 1) that maps screen points to the world and back.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField]
        private float m_OrthographicSize = -1f;

        public float depth;

        public static Camera main
        {
            get
            {
                foreach (Object o in PlayerLoop.FindAll(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // Half the visible height in world units; tk2dCamera's ZoomFactor divides it.
        public float orthographicSize
        {
            get { return m_OrthographicSize > 0f ? m_OrthographicSize : Screen.height / 200f; }
            set { m_OrthographicSize = value; }
        }

        public float pixelWidth
        {
            get { return Screen.width; }
        }

        public float pixelHeight
        {
            get { return Screen.height; }
        }

        private float UnitsPerPixel
        {
            get { return 2f * orthographicSize / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) * UnitsPerPixel, eye.y + (position.y - Screen.height / 2f) * UnitsPerPixel, eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) / UnitsPerPixel + Screen.width / 2f, (position.y - eye.y) / UnitsPerPixel + Screen.height / 2f, position.z - eye.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
            return new Ray(origin, Vector3.forward);
        }

        public void Render()
        {
        }
    }
}
