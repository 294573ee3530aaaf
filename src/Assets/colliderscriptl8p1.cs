/*
 * Handles the first level 8 pickup point with the same trigger, delayed cutscene and PlayerPrefs
 * flow as the first points of levels 6 and 7. It writes "garbagecollelv8p1" and passes the active
 * marker to point 2. On returning to the main camera it may set "level8 is completed" but writes
 * no unlock key. One second later it hides its level6 object and activates the point2 object of
 * the colliderscriptl8p2 reference.
 */
using UnityEngine;


public class colliderscriptl8p1 : MonoBehaviour
{
   
    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    public GameObject level6;
    public GameObject trashcan;
    public GameObject levelcomplete;
    public GameObject missioncontrolls;
    public missioncomplete missionComplete;
    public GameObject fillimg;
    public RCCCarControllerV2 steeringwheel;
    bool check;
    public Material[] materials;
    public GameObject truckBody;
    /// <summary>
    /// This reference is used only in collider, to reach the next point's marker.
    /// </summary>
    public colliderscriptl8p2 level8p2;
    public GameObject pickupbtn;
    // Start is called before the first frame update
    void Start()
    {
        truckslection();
        PlayerPrefs.SetInt("garbagecollelv8p1", 0);
        // Every point script sets "fillimage" to 1 on start; the fill image object itself is
        // hidden during each cutscene.
        PlayerPrefs.SetInt("fillimage",1);
    }

    // Update is called once per frame
    void Update()
    {
        if (pickupgarbage.checkanimation == true)
        {
            // If "pickuptrash" is not 1, the shared flag is still consumed and no cutscene
            // follows.
            if (PlayerPrefs.GetInt("pickuptrash") == 1)
            {
                collidercube.SetActive(false);
                Invoke("pickupanimation", 3.0f);
            }
            pickupgarbage.checkanimation = false;
        }
    }

    public void truckslection()
    {
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Level8p1")
        {
            Destroy(this.gameObject);
        }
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
        animationObj = GameObject.Find("Animation-l8p1");
        // The clip is played by name; if the Animation component has no clip with that name, Play
        // returns false and nothing plays.
        animationObj.GetComponent<Animation>().Play("Take 001"); // enter animation
        print("animation start");
        PlayerPrefs.SetInt("garbagecollelv8p1", 1);
        PlayerPrefs.SetInt("level8 is active", 0);
        PlayerPrefs.SetInt("level8 point2 is active", 1);
        // The camera return and the trash can re-show are scheduled together, 11 seconds after the
        // cutscene starts.
        Invoke("maincamerainvoke", 11.0f);
        Invoke("trashcans", 11.0f);
    }


    public void maincamerainvoke()
    {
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
        missioncontrolls.SetActive(true);

        // Both other level 8 point keys are read here; this point's own key was already set in
        // pickupanimation.
        if (PlayerPrefs.GetInt("garbagecollelv8p2") == 1 && PlayerPrefs.GetInt("garbagecollelv8p3") == 3)
        {
            PlayerPrefs.SetInt("level8 is completed", 1);
        }
        Invoke("collider", 1.0f);
    }

    public void collider()
    {
        collidercube.SetActive(false);
        level6.SetActive(false);
        // level8p2 must be assigned, or the hand-off throws after the camera has already returned.
        level8p2.point2.SetActive(true);
    }

    public void trashcans()
    {
        trashcan.SetActive(true);
    }
}
