using UnityEngine;

public class pickupgarbage : MonoBehaviour
{
    public static bool checkanimation;

    // the pickup button: the point scripts play the pickup when they see checkanimation
    public void pickup()
    {
        PlayerPrefs.SetInt("pickuptrash", 1);
        checkanimation = true;
        gameObject.SetActive(false);
    }
}
