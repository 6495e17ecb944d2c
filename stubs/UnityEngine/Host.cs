// Stand-in for the Unity engine (UnityEngine): Host, the stand-in's own entry point (not Unity API). It plays the
// engine's part: settings, scenes, frames and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

namespace UnityEngine
{
    public static class Host
    {
        static string dataPath;
        static SystemLanguage? language;
        static TextWriter output;

        // Default: env UNITY_PERSISTENT_DATA_PATH, else ./datos (always a full path).
        public static string PersistentDataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                return dataPath ??= Path.GetFullPath(string.IsNullOrEmpty(env) ? "datos" : env);
            }
            set => dataPath = value == null ? null : Path.GetFullPath(value);
        }

        // Default from env LANGUAGE, LC_ALL, LC_MESSAGES or LANG (the first one set).
        public static SystemLanguage SystemLanguage
        {
            get => language ??= LanguageFromEnvironment();
            set => language = value;
        }

        static SystemLanguage LanguageFromEnvironment()
        {
            foreach (string name in new[] { "LANGUAGE", "LC_ALL", "LC_MESSAGES", "LANG" })
            {
                string value = Environment.GetEnvironmentVariable(name);
                if (string.IsNullOrEmpty(value)) continue;
                string code = value.Split(':')[0];
                switch (code.Length >= 2 ? code.Substring(0, 2).ToLowerInvariant() : code)
                {
                    case "es": return SystemLanguage.Spanish;
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "pt": return SystemLanguage.Portuguese;
                    case "it": return SystemLanguage.Italian;
                    default: return SystemLanguage.Unknown;
                }
            }
            return SystemLanguage.Unknown;
        }

        // Where print, Debug.Log and the plug-in stand-ins write, one line each. Default: Console.Out.
        public static TextWriter Output { get => output ?? Console.Out; set => output = value; }

        // Unscaled seconds per frame.
        public static float FrameTime { get; set; } = 1f / 30f;

        internal static void Write(object message) => Output.WriteLine(message == null ? "Null" : message.ToString());

        public static void RegisterScene(string name, Action build) => Runtime.scenes[name] = build;

        // Now: clears the scene, runs the builder, then Awake (+OnEnable) of every active component in creation order.
        public static void LoadScene(string name) => Runtime.LoadScene(name);

        public static string ActiveScene => Runtime.activeScene;

        // One frame: time; a pending scene load; Start; Update; due Invokes; coroutines; pending Destroys;
        // a scene load asked for during the frame; the frame's input is cleared.
        public static void Step() => Runtime.Step(FrameTime);

        // Step() until that many unscaled seconds have passed.
        public static void Run(float seconds)
        {
            for (double t = 0; t < seconds - 1e-6; t += FrameTime) Step();
        }

        // The key is down during the next frame.
        public static void PressKey(KeyCode key) => Input.next.Add(key);

        // Mouse0 down and Input.mousePosition at that point during the next frame.
        public static void Click(Vector3 screenPoint)
        {
            Input.next.Add(KeyCode.Mouse0);
            Input.nextMouse = screenPoint;
        }

        // Takes go and its children out of the scene: an asset that never runs. Returns go.
        public static GameObject AsPrefab(GameObject go)
        {
            go.asset = true;
            go.transform.SetParent(null);
            return go;
        }

        // Live scene objects (not prefabs), in creation order.
        public static IEnumerable<GameObject> SceneObjects => Runtime.objects.Where(g => !g.destroyed && !g.IsAsset).ToArray();

        // Forgets the scene, prefabs, registered scenes, invokes, coroutines, input, time (timeScale 1) and the
        // PlayerPrefs cache; the store answers unpaid again. Settings (data path, language, output, frame time) stay.
        public static void Reset()
        {
            Runtime.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Forget();
            StandInStore.ApprovePurchases(false);
            Advertisement.Reset();
        }
    }
}
