// Stand-in for UnityEngine.Time (Unity engine): a fixed frame clock of 1/60 s, scaled by timeScale, so runs repeat exactly.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameStep = 1f / 60f;
        private static double scaledTime;
        private static double unscaledTime;
        private static double levelLoadTime;

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float time
        {
            get { return (float)scaledTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)unscaledTime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return (float)(scaledTime - levelLoadTime); }
        }

        public static int frameCount
        {
            get { return PlayerLoop.frameCount; }
        }

        internal static void BeginFrame()
        {
            unscaledDeltaTime = FrameStep;
            deltaTime = FrameStep * timeScale;
            scaledTime += deltaTime;
            unscaledTime += FrameStep;
        }

        internal static void LevelLoaded()
        {
            levelLoadTime = scaledTime;
        }
    }
}
