// Stand-in for UnityEngine.Bounds (Unity engine): only the members the game calls.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 m_Center;
        private Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Extents = size * 0.5f;
        }

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Extents * 2f; set => m_Extents = value * 0.5f; }
        public Vector3 extents => m_Extents;
        public Vector3 min => m_Center - m_Extents;
        public Vector3 max => m_Center + m_Extents;

        public bool Contains(Vector3 point)
        {
            Vector3 lo = min, hi = max;
            return point.x >= lo.x && point.x <= hi.x
                && point.y >= lo.y && point.y <= hi.y
                && point.z >= lo.z && point.z <= hi.z;
        }

        public void Expand(Vector3 amount) => m_Extents += amount * 0.5f;
        public void Expand(float amount) => m_Extents += new Vector3(amount, amount, amount) * 0.5f;

        public bool Intersects(Bounds other)
        {
            Vector3 lo = min, hi = max, olo = other.min, ohi = other.max;
            return lo.x <= ohi.x && hi.x >= olo.x
                && lo.y <= ohi.y && hi.y >= olo.y
                && lo.z <= ohi.z && hi.z >= olo.z;
        }

        public bool IntersectRay(Ray ray, out float distance)
        {
            distance = 0f;
            Vector3 o = ray.origin, d = ray.direction;
            double len = Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (len > 0.0) d = d / (float)len;
            Vector3 lo = min, hi = max;
            double tMin = double.NegativeInfinity, tMax = double.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                double oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z;
                double da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                double la = axis == 0 ? lo.x : axis == 1 ? lo.y : lo.z;
                double ha = axis == 0 ? hi.x : axis == 1 ? hi.y : hi.z;
                if (Math.Abs(da) < 1e-12)
                {
                    if (oa < la || oa > ha) return false;
                    continue;
                }
                double t1 = (la - oa) / da, t2 = (ha - oa) / da;
                if (t1 > t2) { double tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tMin) tMin = t1;
                if (t2 < tMax) tMax = t2;
                if (tMin > tMax) return false;
            }
            if (tMax < 0.0) return false;
            distance = tMin > 0.0 ? (float)tMin : 0f;
            return true;
        }
    }
}
