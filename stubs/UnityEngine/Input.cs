// Stand-in for the Unity engine (UnityEngine): Input (keys and mouse, set by the host for one frame), KeyCode and
// Screen (a fixed 1280x720 screen).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> next = new HashSet<KeyCode>();
        internal static Vector3? nextMouse;

        /// <summary>
        /// Only stored in this stub; in Unity, false makes touch input report just the first touch.
        /// </summary>
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void BeginFrame()
        {
            down.UnionWith(next);
            next.Clear();
            if (nextMouse is Vector3 p) mousePosition = p;
            nextMouse = null;
        }

        internal static void EndFrame()
        {
            down.Clear();
        }

        internal static void Reset()
        {
            down.Clear();
            next.Clear();
            nextMouse = null;
            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }
    }

    // Unity's key names and numbers.
    public enum KeyCode
    {
        Escape = 27,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Menu = 319,
        Mouse0 = 323,
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }
}
