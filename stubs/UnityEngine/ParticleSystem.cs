// Stand-in for UnityEngine.ParticleSystem (Unity engine): it holds its settings and draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;

        public Color startColor { get; set; } = Color.white;

        public float startSpeed { get; set; } = 5f;

        public void Emit(int count)
        {
        }

        public void Simulate(float t, bool withChildren, bool restart)
        {
        }
    }
}
