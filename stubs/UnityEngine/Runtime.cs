// Stand-in for the Unity engine (UnityEngine): the engine's inner loop, internal to the stand-in. It keeps the live
// objects, runs Awake/OnEnable/Start/Update, Invokes and coroutines, destroys at the end of the frame and swaps scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        const double Epsilon = 1e-5;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static bool building;
        internal static int frame;
        static long invokeCount;

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public MethodInfo method;
            public double due;
            public float rate;
            public long order;
        }

        sealed class Messages
        {
            /// <summary>
            /// Only these four messages are looked up. Unity also sends LateUpdate, FixedUpdate,
            /// OnDisable and OnDestroy, which this stub never calls, not even when it deactivates
            /// or destroys objects.
            /// </summary>
            public MethodInfo awake, onEnable, start, update;
            public bool Any => awake != null || onEnable != null || start != null || update != null;
        }

        static readonly Dictionary<Type, Messages> messages = new Dictionary<Type, Messages>();

        static Messages MessagesOf(Type type)
        {
            if (!messages.TryGetValue(type, out Messages m))
                messages[type] = m = new Messages
                {
                    awake = FindMethod(type, "Awake"), onEnable = FindMethod(type, "OnEnable"),
                    start = FindMethod(type, "Start"), update = FindMethod(type, "Update"),
                };
            return m;
        }

        // A parameterless instance method of that name, private too, searched up the class hierarchy.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        // Calls a script's method; like Unity, an exception is logged and the engine goes on.
        static object Call(MonoBehaviour target, MethodInfo method)
        {
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                LogException(e);
                return null;
            }
        }

        internal static void LogException(Exception e)
        {
            MethodBase site = e.TargetSite;
            // Only the exception type, message and throwing method are written; Unity's log of an
            // exception also carries the full stack trace.
            Host.Write($"{e.GetType().Name}: {e.Message}" + (site == null ? "" : $" (at {site.DeclaringType?.Name}.{site.Name})"));
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static Component Create(GameObject go, Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || typeof(Transform).IsAssignableFrom(type))
                throw new ArgumentException($"Can't add a component of type {type.Name}.");
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb && MessagesOf(type).Any) behaviours.Add(mb);
            return c;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            Component c = Create(go, type);
            Serialized.Normalize(c);
            if (!building && c is MonoBehaviour mb && go.IsRunnable) Wake(mb);
            return c;
        }

        // Awake, then OnEnable when enabled: once, when the object is first active in the scene.
        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Messages m = MessagesOf(mb.GetType());
            if (m.awake != null) Call(mb, m.awake);
            if (m.onEnable != null && mb.enabled && mb.gameObject.IsRunnable) Call(mb, m.onEnable);
        }

        internal static void Enabled(MonoBehaviour mb)
        {
            MethodInfo onEnable = MessagesOf(mb.GetType()).onEnable;
            if (!building && mb.awoken && mb.enabled && onEnable != null && mb.gameObject.IsRunnable) Call(mb, onEnable);
        }

        internal static void ActivityChanged(GameObject go, bool wasActive)
        {
            if (!go.activeInHierarchy)
            {
                DropStoppedRoutines();
                return;
            }
            if (wasActive || building || go.IsAsset) return;
            var found = new List<MonoBehaviour>();
            Collect(go.transform, found);
            foreach (MonoBehaviour mb in found)
            {
                if (mb.destroyed || !mb.gameObject.IsRunnable) continue;
                if (!mb.awoken) Wake(mb);
                else Enabled(mb);
            }
        }

        static void Collect(Transform t, List<MonoBehaviour> found)
        {
            foreach (Component c in t.gameObject.components)
                if (c is MonoBehaviour mb) found.Add(mb);
            foreach (Transform child in t.children) Collect(child, found);
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is Transform)
            {
                Host.Write("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            if (!doomed.Contains(obj)) doomed.Add(obj);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) Kill(child.gameObject);
        }

        // End of frame: the pending Destroys happen.
        static void Flush()
        {
            Object[] list = doomed.ToArray();
            doomed.Clear();
            foreach (Object o in list)
            {
                if (o.destroyed) continue;
                if (o is GameObject go)
                {
                    go.transform.parentNode?.children.Remove(go.transform);
                    Kill(go);
                }
                else
                {
                    if (o is Component c) c.gameObject.components.Remove(c);
                    o.destroyed = true;
                }
            }
            Forget();
        }

        static void Forget()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            DropStoppedRoutines();
        }

        // --- Scenes ---

        internal static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException($"No scene registered as '{name}'.");
            pendingScene = null;
            doomed.Clear();
            foreach (GameObject go in objects)
                if (!go.IsAsset) Kill(go);
            Forget();
            activeScene = name;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.gameObject.IsRunnable) Wake(mb);
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects) Kill(go);
            objects.Clear();
            behaviours.Clear();
            doomed.Clear();
            invokes.Clear();
            routines.Clear();
            scenes.Clear();
            activeScene = "";
            pendingScene = null;
            building = false;
            frame = 0;
        }

        // --- One frame ---

        internal static void Step(float frameTime)
        {
            frame++;
            Time.Advance(frameTime);
            Input.BeginFrame();
            if (pendingScene != null) LoadScene(pendingScene);
            StartPhase();
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                MethodInfo update = MessagesOf(mb.GetType()).update;
                if (update != null && mb.started && !mb.destroyed && mb.enabled && mb.gameObject.IsRunnable) Call(mb, update);
            }
            InvokePhase();
            RoutinePhase();
            Flush();
            if (pendingScene != null) LoadScene(pendingScene);
            Input.EndFrame();
        }

        static void StartPhase()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.started || !mb.awoken || mb.destroyed || !mb.enabled || !mb.gameObject.IsRunnable) continue;
                    mb.started = any = true;
                    MethodInfo start = MessagesOf(mb.GetType()).start;
                    if (start != null && Call(mb, start) is IEnumerator routine) StartCoroutine(mb, routine);
                }
            }
        }

        // --- Invoke ---

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            MethodInfo method = FindMethod(owner.GetType(), name);
            if (method == null)
            {
                Host.Write($"Trying to Invoke method: {owner.GetType().Name}.{name} couldn't be called.");
                return;
            }
            invokes.Add(new Invocation { owner = owner, name = name, method = method, due = Time.now + delay, rate = rate, order = invokeCount++ });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name) =>
            invokes.RemoveAll(i => i.owner == owner && i.name == name);

        // Due invokes in order of due time; they fire on disabled behaviours too.
        static void InvokePhase()
        {
            foreach (Invocation i in invokes.Where(i => i.due <= Time.now + Epsilon).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate < 0f) invokes.Remove(i);
                else i.due += i.rate;
                Call(i.owner, i.method);
            }
        }

        // --- Coroutines ---

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (!owner.gameObject.activeInHierarchy)
            {
                Host.Write($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Stop(Coroutine c)
        {
            c.done = true;
            routines.Remove(c);
        }

        // Coroutines stop when their object is deactivated or destroyed.
        static void DropStoppedRoutines()
        {
            foreach (Coroutine c in routines.Where(c => c.owner.destroyed || !c.owner.gameObject.activeInHierarchy).ToList()) Stop(c);
        }

        // Runs the coroutine to its next yield and notes what it waits for.
        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { Stop(c); return; }
            c.readyFrame = frame + 1;
            c.until = 0;
            c.waitFor = null;
            switch (c.routine.Current)
            {
                case WaitForSeconds w: c.until = Time.now + w.seconds; break;
                case Coroutine other: c.waitFor = other; break;
                case IEnumerator nested: c.waitFor = StartCoroutine(c.owner, nested); break;
            }
        }

        static void RoutinePhase()
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Stop(c); continue; }
                if (frame < c.readyFrame || Time.now + Epsilon < c.until
                    || (c.waitFor != null && !c.waitFor.done)) continue;
                Advance(c);
            }
        }
    }
}
