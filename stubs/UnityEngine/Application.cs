// Stand-in for the Unity engine (UnityEngine): Application (data folder and system language from the host's
// settings), SystemLanguage and Debug (lines to Host.Output).
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath => Host.PersistentDataPath;
        public static SystemLanguage systemLanguage => Host.SystemLanguage;

        // Nothing to close here, as in the editor.
        public static void Quit() { }
    }

    // Unity's language names.
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message);
        public static void LogWarning(object message) => Host.Write(message);
        public static void LogError(object message) => Host.Write(message);
    }
}
