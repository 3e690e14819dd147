// Stand-in for UnityEngine.Input (Unity engine): the host's keys, mouse position and wheel, one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        I = 105
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        // The host: a key goes down (or up) for the next frame; an axis holds its value for the next frame.
        public static void PressKey(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            held.Remove(key);
            released.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
            axes.Clear();
        }
    }
}
