// Stand-in for Unity Ads (UnityEngine.Advertisements): no network, a video is always ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static bool isInitialized;
        // How the next video ends; a test may set it.
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId) { isInitialized = true; Debug.Log("Unity Ads initialized: " + gameId); }
        public static bool IsReady() { return true; }
        public static void Show() { Debug.Log("Unity Ads video shown"); }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads rewarded video shown");
            options.resultCallback(result);
        }
    }
}
