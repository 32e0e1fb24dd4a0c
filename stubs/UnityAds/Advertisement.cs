// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no network; once initialised a zone is
// ready, and a shown ad reports that it finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static string gameId { get; private set; }

        public static void Initialize(string appId)
        {
            gameId = appId;
            isInitialized = true;
        }

        public static bool isReady(string zoneId)
        {
            return isInitialized;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            options.resultCallback(ShowResult.Finished);
        }
    }
}
