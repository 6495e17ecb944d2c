// Stand-in for the Unity engine (UnityEngine): Input (keys and mouse, set by the host for one frame), KeyCode and
// Screen (a fixed 1280x720 screen).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> next = new HashSet<KeyCode>();
        internal static Vector3? nextMouse;

        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);

        internal static void BeginFrame()
        {
            down.UnionWith(next);
            next.Clear();
            if (nextMouse is Vector3 p) mousePosition = p;
            nextMouse = null;
        }

        internal static void EndFrame()
        {
            before.Clear();
            before.UnionWith(down);
            down.Clear();
        }

        internal static void Reset()
        {
            down.Clear();
            before.Clear();
            next.Clear();
            nextMouse = null;
            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }
    }

    // Unity's key names and numbers.
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }
}
