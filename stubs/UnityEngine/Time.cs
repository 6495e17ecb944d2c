// Stand-in for the Unity engine (UnityEngine): Time. The host's frames advance it; timeScale scales deltaTime,
// Invoke and WaitForSeconds.
using System;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static float delta;
        internal static double now;

        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
        public static float deltaTime => delta;

        internal static void Advance(float frameTime)
        {
            delta = frameTime * scale;
            now += delta;
        }

        internal static void Reset()
        {
            scale = 1f;
            delta = 0f;
            now = 0;
        }
    }
}
