/*
 * Runs the garbage pickup at the level 3 point saved as "garbagecollelv3p1", then moves the player
 * to the point2 marker held by level3p2. A pickup request seen in Update schedules pickupanimation
 * 3 s later, which plays the "Animation33" clip and records progress. maincamerainvoke and
 * trashcans both run 11 s after that, and collider runs 1 s later still. Reaching completion here
 * only writes preferences; this script shows no win screen.
 */
using UnityEngine.UI;
using UnityEngine;

public class colliderscriptllevel3p222 : MonoBehaviour
{
    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    public GameObject point1;
    public GameObject trashcan;
    public GameObject levelcomplete;
    public GameObject missioncontrolls;

    public missioncomplete missionComplete;
    public colliderscriptllevel3p333 level3p2;
    public GameObject fillimg;
    public RCCCarControllerV2 steeringwheel;

    public bool check;

    public Material[] materials;
    public GameObject truckBody;
    public GameObject pickupbtn;
    public pickupgarbage pickupmethode;


    // Use this for initialization
    void Start()
    {





        PlayerPrefs.SetInt("garbagecollelv3p1", 0);
        PlayerPrefs.SetInt("fillimage", 1);
        truckslection();

    }

    private void Update()
    {
        // The request is a static flag read by every point script. It is reset after one look, and
        // the pickup follows only when "pickuptrash" is 1.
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
        // Copies the material chosen by the saved "truckcolor" index (default 0) into body
        // material slots 0 and 1.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Level3p1")
        {

            Destroy(this.gameObject);
        }
        // Runs for a collider of any tag. A matching tag also queues this object's destruction,
        // which Unity carries out after the frame.
        pickupbtn.SetActive(true);
    }

    public void pickupanimation()
    {
        steeringwheel.steeringWheelControl = false;
        fillimg.SetActive(false);
        trashcan.SetActive(false);
        maincamera.SetActive(false);
        truck.SetActive(true);
        missioncontrolls.SetActive(false);
        animationcamera.SetActive(true);
        animationObj = GameObject.Find("Animation33");
        animationObj.GetComponent<Animation>().Play("Take 001");
        print("animation start");
        // Clears the level-start flag and marks point 2 active in saved progress.
        PlayerPrefs.SetInt("level3 is active", 0);
        PlayerPrefs.SetInt ("garbagecollelv3p1", 1);
        PlayerPrefs.SetInt("level3 point2 is active", 1);

        Invoke("maincamerainvoke", 11f);
        Invoke("trashcans", 11f);

    }





    public void maincamerainvoke()
    {
        // A stored "steeringoff" of 0 leaves wheel control off; any other value turns it on.
        if (PlayerPrefs.GetInt("steeringoff") == 0)
        {
            steeringwheel.steeringWheelControl = false;
        }
        else
        {
            steeringwheel.steeringWheelControl = true;
            print("steeringcontrols offffff");

        }
        animationcamera.SetActive(false);
        maincamera.SetActive(true);
        missioncontrolls.SetActive(true);
        // When points 2 and 3 are already saved, level 3 is marked complete and level 4 unlocked.
        // Mission controls stay visible and wingame is not called.
        if (PlayerPrefs.GetInt("garbagecollelv3p2") == 1 && PlayerPrefs.GetInt("garbagecollelv3p3") == 1 )
        {
            PlayerPrefs.SetInt("level3 is completed", 1);
            PlayerPrefs.SetInt("level4 unlock", 1);
        }
        Invoke("collider", 1f);
    }

    public void collider()
    {
        collidercube.SetActive(false);
        point1.SetActive(false);
        // level3p2 is a colliderscriptllevel3p333, so this shows the marker that script hides
        // again in its own collider step.
        level3p2.point2.SetActive(true);

    }

    public void trashcans()
    {
        trashcan.SetActive(true);
    }
}
