// Stand-in for UnityEngine.Ray (Unity engine): only the members the game calls.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        private Vector3 m_Origin;
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            double len = Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            m_Direction = len > 1e-5 ? direction / (float)len : Vector3.zero;
        }

        public Vector3 origin { get => m_Origin; set => m_Origin = value; }
        public Vector3 direction { get => m_Direction; set => m_Direction = value; }

        public Vector3 GetPoint(float distance) => m_Origin + m_Direction * distance;
    }
}
