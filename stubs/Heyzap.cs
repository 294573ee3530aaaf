// Stand-in for the Heyzap mediation SDK: no network; a fetch makes an interstitial ready, a show uses it up.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int flags) { Debug.Log("Heyzap started: " + publisherId); }
        public static void ShowMediationTestSuite() { Debug.Log("Heyzap test suite shown"); }
    }

    public static class HZInterstitialAd
    {
        static bool ready;
        /// <summary>
        /// Ready at once here, while a real fetch completes asynchronously.
        /// </summary>
        public static void Fetch() { ready = true; }
        public static void Show()
        {
            Debug.Log(ready ? "Heyzap interstitial shown" : "Heyzap interstitial not ready");
            ready = false;
        }
    }
}
