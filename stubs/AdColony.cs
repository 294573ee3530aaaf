// Stand-in for the AdColony SDK: configuration only, no network.
using UnityEngine;

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationAll }

    public class AppOptions
    {
        public string UserId;
        public AdOrientationType AdOrientation;
    }

    public class InterstitialAd { }

    public static class Ads
    {
        public static void Configure(string appId, AppOptions appOptions, string[] zoneIds)
        {
            // Only logs, where the real SDK sets itself up.
            Debug.Log("AdColony configured: " + appId + " zones " + string.Join(",", zoneIds) + " for " + appOptions.UserId);
        }
    }
}
