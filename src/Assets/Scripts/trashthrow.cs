/*
 * When anything enters its trigger while the "lastpoint" pref is 1, hides the last point and calls
 * wingame.
 */
using UnityEngine;

public class trashthrow : MonoBehaviour
{
    public GameObject lastpoint;
    public missioncomplete missionComplete;

    void OnTriggerEnter(Collider other)
    {
        if (PlayerPrefs.GetInt("lastpoint") == 1)
        {
            lastpoint.SetActive(false);
            missionComplete.wingame();
        }
    }
}
