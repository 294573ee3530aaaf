/*
 * Runs the garbage pickup at level 8's third point, saved as "garbagecollelv8p3". This script also
 * leads to a final "lastpoint" target held by trash. A pickup request seen in Update schedules
 * pickupanimation 3 s later. That method plays "Animation-l8p3" and clears the point 2 and point 3
 * active flags. After 11 s, maincamerainvoke restores driving and may mark the level complete, and
 * 1 s later collider reveals the last point.
 */
using UnityEngine.UI;
using UnityEngine;

public class colliderscriptl8p3 : MonoBehaviour
{
    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    public GameObject point3;
    public GameObject trashcan;
    public GameObject levelcomplete;
    public GameObject missioncontrolls;

    public missioncomplete missionComplete;
    public GameObject fillimg;

    public trashthrow trash;
    public RCCCarControllerV2 steeringwheel;

    bool check;

    public Material[] materials;
    public GameObject truckBody;
    public GameObject pickupbtn;



    // Use this for initialization
    void Start()
    {
        truckslection();


        PlayerPrefs.SetInt("garbagecollelv8p3", 0);
        PlayerPrefs.SetInt("fillimage", 1);


    }

    private void Update()
    {
        // Clears the shared flag after a single read. The pickup happens only if "pickuptrash" is
        // 1.
        if (pickupgarbage.checkanimation)
        {

            if (PlayerPrefs.GetInt("pickuptrash") == 1)
            {
                collidercube.SetActive(false);
                Invoke("pickupanimation", 3f);

            }

            pickupgarbage.checkanimation = false;

        }



    }

    public void truckslection()
    {
        // Picks the material by the saved "truckcolor" index (default 0) and copies it into both
        // body slots.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Level8p3")
        {

            Destroy(this.gameObject);
        }
        // Reached for every collider that enters; a "Level8p3" tag also queues this object's
        // destruction.
        pickupbtn.SetActive(true);
    }

    public void pickupanimation()
    {
        steeringwheel.steeringWheelControl = false;
        fillimg.SetActive(false);
        trashcan.SetActive(false);
        maincamera.SetActive(false);
        missioncontrolls.SetActive(false);

        truck.SetActive(true);
        animationcamera.SetActive(true);
        // Must find an active object of this name, or the Play call throws.
        animationObj = GameObject.Find("Animation-l8p3");
        animationObj.GetComponent<Animation>().Play("Take 001");
        print("animation start");
        PlayerPrefs.SetInt("garbagecollelv8p3", 1);

        PlayerPrefs.SetInt("level8 point2 is active", 0);
        PlayerPrefs.SetInt("level8 point3 is active", 0);
        Invoke("maincamerainvoke", 11f);
        Invoke("trashcans", 11f);

    }

    public void maincamerainvoke()
    {
        // A "steeringoff" of 0 keeps wheel control off; any other value turns it back on.
        if (PlayerPrefs.GetInt("steeringoff") == 0)
        {
            steeringwheel.steeringWheelControl = false;
            print("steeringcontrols onnnnnnnn");
        }
        else
        {
            steeringwheel.steeringWheelControl = true;
            print("steeringcontrols offffff");

        }
        animationcamera.SetActive(false);
        maincamera.SetActive(true);
        // The trash can is shown here and again by trashcans, since both are scheduled for the
        // same moment.
        trashcan.SetActive(true);
        missioncontrolls.SetActive(true);
        // Requires points 1 and 2 already saved as 1. It then marks level 8 complete, sets
        // "lastpoint" and clears point 3's active flag a second time.
        if (PlayerPrefs.GetInt("garbagecollelv8p2") == 1 && PlayerPrefs.GetInt("garbagecollelv8p1") == 1)
        {
            PlayerPrefs.SetInt("level8 is completed", 1);
            PlayerPrefs.SetInt("lastpoint", 1);
            PlayerPrefs.SetInt("level8 point3 is active", 0);
        }
        Invoke("collider", 1f);
    }

    public void collider()
    {
        collidercube.SetActive(false);
        point3.SetActive(false);
        // Shows the lastpoint object held by trash, regardless of whether the completion check
        // above passed.
        trash.lastpoint.SetActive(true);

    }

    public void trashcans()
    {
        trashcan.SetActive(true);
    }
}
