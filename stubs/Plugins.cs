// Stand-ins for the Realistic Car Controller asset and the Android plug-ins (native bridge, share, toast): they log what they are asked.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    /// <summary>
    /// Nothing here reads this flag, unlike the real controller.
    /// </summary>
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
}

public class CallAndroidUtil
{
    public static CallAndroidUtil GetInstance { get; } = new CallAndroidUtil();
    public void CallAndroid(string method) { Debug.Log("android: " + method); }
}

public static class SocialNetworks
{
    public static string lastURL;
    public static void ShareURL(string url, string id) { lastURL = url; Debug.Log("share: " + url); }
}

public static class ShowToast
{
    public static void showToastMessage(string message) { Debug.Log("toast: " + message); }
}
