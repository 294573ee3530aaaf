/*
 * Runs the fourth garbage pickup point of level 4. It waits for the static
 * pickupgarbage.checkanimation flag together with a "pickuptrash" pref of 1, then hides its
 * collider cube and schedules the cutscene three seconds later. The cutscene disables steering,
 * mission controls and the main camera, plays "Take 001" on the level's animation object, and
 * records "garbagecollelv4p4" as 1. After 11 seconds play resumes, and level 5 unlocks if points 1
 * to 3 are also recorded. One more second later the point is hidden and trash.lastpoint is shown.
 * The timed steps are chained by string names passed to Invoke.
 */
using UnityEngine;

public class colliderscriptllevel4p44 : MonoBehaviour
{   
    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    public GameObject point4;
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

    void Start()
    {   
        // Reset on each scene load, so a point collected in an earlier session does not count
        // toward finishing level 4.
        PlayerPrefs.SetInt("garbagecollelv4p4",0);
        PlayerPrefs.SetInt("fillimage",1);
        truckslection();
        
    }

    // Update is called once per frame
    void Update()
    {   
        // The flag is static and shared across all pickup scripts. Only the first script to run
        // Update after it is raised sees it as true, because that script resets it below.
        if(pickupgarbage.checkanimation == true)
        {   
            // A missing "pickuptrash" key reads as 0, so nothing is scheduled until it is
            // explicitly stored as 1.
            if(PlayerPrefs.GetInt("pickuptrash") == 1)
            {
                collidercube.SetActive(false);
                Invoke("pickupanimation", 3f);
            }
            pickupgarbage.checkanimation = false;
        }
        
    }    


    public void truckslection()
    {
        // The palette index comes from the "truckcolor" pref, defaulting to 0, and has to fall
        // inside materials. The body renderer must have slots 0 and 1, since both are painted from
        // the same entry.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor",0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor",0)]);
    }   


    public void OnTriggerEnter(Collider other)       //Use function for collider
    { 
        // When the tagged object enters, this GameObject is destroyed at frame end, after the rest
        // of this method runs.
        if(other.gameObject.tag == "Level4p4")        //Use the condition for car to store the cube
        {
            Destroy(this.gameObject);
        }
        // This line is outside the tag check, so any entering collider shows the pickup button.
        pickupbtn.SetActive(true);                    //button true
    }
    
    public void pickupanimation()
    {
        steeringwheel.steeringWheelControl = false;
        fillimg.SetActive(false);
        trashcan.SetActive(false);
        maincamera.SetActive(false);                                            //main camera is off
        missioncontrolls.SetActive(false);
        truck.SetActive(true);
        animationcamera.SetActive(true);                                        //animation camera is on


        // Find skips inactive objects, so "Animation-l4p4" must be active when this runs. The
        // looked-up object overwrites whatever animationObj held.
        animationObj = GameObject.Find("Animation-l4p4");                       //animation object set
        animationObj.GetComponent<Animation>().Play("Take 001");                //animation is started
        print("animation start");

        // Recorded as soon as the cutscene starts, not when it ends.
        PlayerPrefs.SetInt("garbagecollelv4p4",1);



        // Example timing: the flag is seen at t=0, this method runs at t=3, these two fire at
        // t=14, and collider runs at t=15.
        Invoke("maincamerainvoke", 11f);                                        //Animation end
        Invoke("trashcans", 11f);
    }


    public void maincamerainvoke()
    {
        // The default of 0 for a missing "steeringoff" key leaves wheel control disabled. Only a
        // nonzero value re-enables it.
        if(PlayerPrefs.GetInt("steeringoff") == 0)
        {
            steeringwheel.steeringWheelControl = false;
            print("steeringcontrols onnnnnnnn");
        }else{
            steeringwheel.steeringWheelControl = true;
            print("steeringcontrols offffff");
        }
        animationcamera.SetActive(false);                                       //animation camera off
        maincamera.SetActive(true);                                             //main camera is on
        missioncontrolls.SetActive(true);

        // Needs all three other level 4 points at 1. This point's key is already 1 from
        // pickupanimation.
        if(PlayerPrefs.GetInt("garbagecollelv4p2") == 1 && PlayerPrefs.GetInt("garbagecollelv4p3") == 1 && PlayerPrefs.GetInt("garbagecollelv4p1") == 1)
        {
            PlayerPrefs.SetInt("level4 is completed",1);
            PlayerPrefs.SetInt("level5 unlock",1);                            //Level in unluck
            PlayerPrefs.SetInt("level4 point4 is active",0);
            PlayerPrefs.SetInt("lastpoint",1);
            missioncontrolls.SetActive(true);
        }        
        Invoke("collider", 1f);
    }

    public void collider()          //function for collider
    {
        collidercube.SetActive(false);          // Collider cube set false
        point4.SetActive(false);                // Garbage point is false
        // The trashthrow script's lastpoint becomes the next target after this point.
        trash.lastpoint.SetActive(true);
    }

    public void trashcans()
    {
        trashcan.SetActive(true);
    }

}
