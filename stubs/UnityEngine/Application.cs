// Stand-in for the Unity engine (UnityEngine): Application (data folder and system language from the host's
// settings), SystemLanguage and Debug (lines to Host.Output).
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath => Host.PersistentDataPath;
        public static SystemLanguage systemLanguage => Host.SystemLanguage;
    }

    // Unity's language names.
    public enum SystemLanguage
    {
        English = 10, French = 14, German = 15, Italian = 21, Portuguese = 28, Spanish = 34, Unknown = 42,
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message);
    }
}
