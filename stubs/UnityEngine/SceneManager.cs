// Stand-in for the Unity engine (UnityEngine.SceneManagement): SceneManager. A scene is what the host registered
// under a name (Host.RegisterScene); loading replaces the current one at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Runtime.scenes.ContainsKey(sceneName)) Runtime.pendingScene = sceneName;
            else Host.Write($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings.");
        }
    }
}
