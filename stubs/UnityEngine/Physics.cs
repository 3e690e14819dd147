// Stand-in for Unity's physics, as plain as the game allows: colliders as world-space boxes, trigger enter between overlapping pairs, raycasts against the boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        [SerializeField]
        private bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        public Bounds bounds
        {
            get
            {
                Vector3 center = LocalCenter, extents = Vector3.Scale(LocalSize, new Vector3(0.5f, 0.5f, 0.5f));
                Vector3 min = transform.TransformPoint(center), max = min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -extents.x : extents.x, (i & 2) == 0 ? -extents.y : extents.y, (i & 4) == 0 ? -extents.z : extents.z));
                    min = new Vector3(Mathf.Min(min.x, corner.x), Mathf.Min(min.y, corner.y), Mathf.Min(min.z, corner.z));
                    max = new Vector3(Mathf.Max(max.x, corner.x), Mathf.Max(max.y, corner.y), Mathf.Max(max.z, corner.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        internal virtual Vector3 LocalCenter
        {
            get { return Vector3.zero; }
        }

        internal virtual Vector3 LocalSize
        {
            get { return Vector3.one; }
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Center;

        [SerializeField]
        private Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        internal override Vector3 LocalCenter
        {
            get { return m_Center; }
        }

        internal override Vector3 LocalSize
        {
            get { return m_Size; }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
        }

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }

        public float distance { get; internal set; }
    }

    public static class Physics
    {
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // As in Unity, a collider that holds the ray's origin is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in LiveColliders())
            {
                Bounds b = c.bounds;
                if (!b.Contains(ray.origin) && b.IntersectRay(ray, out float distance) && distance <= maxDistance && distance < best)
                {
                    best = distance;
                    hitInfo = new RaycastHit { collider = c, distance = distance };
                }
            }
            return hitInfo.collider != null;
        }

        internal static List<Collider> LiveColliders()
        {
            List<Collider> found = new List<Collider>();
            foreach (Object o in PlayerLoop.FindAll(typeof(Collider)))
            {
                if (((Collider)o).enabled)
                {
                    found.Add((Collider)o);
                }
            }
            return found;
        }

        // Once a frame: every pair that starts to overlap, one of them a trigger, sends OnTriggerEnter(other) to both.
        internal static void Step()
        {
            List<Collider> colliders = LiveColliders();
            List<Bounds> bounds = colliders.ConvertAll(c => c.bounds);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && bounds[i].Intersects(bounds[j]))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            entered.Add((a, b));
                        }
                    }
                }
            }
            touching = now;
            foreach ((Collider a, Collider b) in entered)
            {
                if (a != null && b != null)
                {
                    Messages.Send(a.gameObject, "OnTriggerEnter", true, b);
                    Messages.Send(b.gameObject, "OnTriggerEnter", true, a);
                }
            }
        }
    }
}
