// Stand-in for UnityEngine.Application (Unity engine): a desktop player (never the editor), scene loading by name or index, the data folder and Quit.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        public static bool isEditor
        {
            get { return false; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static int targetFrameRate { get; set; } = -1;

        // The host points this at its data folder before the first scene loads.
        public static string persistentDataPath { get; set; } = "";

        public static string loadedLevelName { get; internal set; } = "";

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            PlayerLoop.RequestLoad(PlayerLoop.SceneIndex(name));
        }

        public static void LoadLevel(int index)
        {
            PlayerLoop.RequestLoad(index);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation { sceneIndex = PlayerLoop.SceneIndex(levelName) };
            PlayerLoop.loads.Add(op);
            return op;
        }

        public static void Quit()
        {
            PlayerLoop.QuitRequested = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;

        public bool allowSceneActivation { get; set; } = true;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }
    }
}
