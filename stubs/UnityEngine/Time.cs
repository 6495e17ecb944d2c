// Stand-in for the Unity engine (UnityEngine): Time. The host's frames advance it; timeScale scales deltaTime,
// Invoke and WaitForSeconds.
using System;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static float delta, unscaledDelta;
        internal static double now, unscaledNow;

        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
        public static float deltaTime => delta;
        public static float unscaledDeltaTime => unscaledDelta;
        public static float time => (float)now;
        public static float unscaledTime => (float)unscaledNow;

        internal static void Advance(float frameTime)
        {
            unscaledDelta = frameTime;
            delta = frameTime * scale;
            unscaledNow += frameTime;
            now += delta;
        }

        internal static void Reset()
        {
            scale = 1f;
            delta = unscaledDelta = 0f;
            now = unscaledNow = 0;
        }
    }
}
