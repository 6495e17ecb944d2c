// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: it prints what it
// would show ("[anuncio] ...").
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static void Show(string placementId) => Host.Write($"[anuncio] {placementId}");

        public static class Banner
        {
            public static void Show(string placementId) => Host.Write($"[anuncio] banner {placementId}");
            public static void Hide(bool destroy = false) => Host.Write(destroy ? "[anuncio] banner destruido" : "[anuncio] banner oculto");
        }

        internal static void Reset() => isInitialized = false;
    }
}
