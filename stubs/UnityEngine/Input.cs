// Stand-in for Unity's Input: the host sets the mouse position and presses keys for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// GetKeyDown(key) is true during the next RunFrame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Pressed.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        internal static void BeginFrame()
        {
            Down.Clear();
            Down.UnionWith(Pressed);
            Pressed.Clear();
        }

        internal static void EndFrame()
        {
            Down.Clear();
        }

        internal static void Reset()
        {
            Pressed.Clear();
            Down.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
