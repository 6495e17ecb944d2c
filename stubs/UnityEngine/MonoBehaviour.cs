// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, the base of the game's scripts (Awake, OnEnable,
// Start and Update found by name; Invoke by method name and coroutines on scaled time), and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public static void print(object message) => Host.Write(message);

        public void Invoke(string methodName, float time) => Runtime.AddInvoke(this, methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Runtime.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke(string methodName) => Runtime.CancelInvoke(this, methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);
    }

    public class YieldInstruction { }

    // Waits the given seconds of scaled time.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine; yield it to wait until it ends.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int readyFrame;
        internal double until;
        internal Coroutine waitFor;
        internal bool done;

        internal Coroutine() { }
    }
}
