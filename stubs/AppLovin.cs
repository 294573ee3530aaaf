// Stand-in for the AppLovin plug-in: no network; it sends its events to the listener object by SendMessage, as the plug-in does.
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static bool interstitialReady, rewardedReady;

    public static void SetSdkKey(string sdkKey) { Debug.Log("AppLovin sdk key: " + sdkKey); }
    public static void InitializeSdk() { Debug.Log("AppLovin initialized"); }
    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void PreloadInterstitial() { interstitialReady = true; }
    public static bool HasPreloadedInterstitial() { return interstitialReady; }
    public static void ShowInterstitial() { interstitialReady = false; Debug.Log("AppLovin interstitial shown"); }

    public static void LoadRewardedInterstitial()
    {
        rewardedReady = true;
        // Unlike the plug-in, which loads over the network and reports later, the video is ready
        // and the event is sent during this call.
        send("LOADEDREWARDED");
    }

    public static bool IsIncentInterstitialReady() { return rewardedReady; }

    public static void ShowRewardedInterstitial()
    {
        rewardedReady = false;
        Debug.Log("AppLovin rewarded video shown");
        send("HIDDENREWARDED");
    }

    static void send(string ev)
    {
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target != null) target.SendMessage("onAppLovinEventReceived", ev);
    }
}
