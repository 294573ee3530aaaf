/*
 * Handles the second garbage pickup point of level 5, which colliderscriptllevel5p1 activates
 * through the public point2 field. A raised static pickupgarbage.checkanimation flag with
 * "pickuptrash" at 1 hides the collider cube and, three seconds later, plays the cutscene. The
 * cutscene records point 2 as collected and moves the active-point keys from point 2 to point 3.
 * Eleven seconds on, cameras and controls are restored, and level 6 unlocks if points 1, 3, 4 and
 * 5 are recorded. One second after that, point2 is hidden and level5p3.point3 is shown. The
 * delayed steps run through Invoke with method-name strings.
 */
using UnityEngine;

public class colliderscriptllevel5p2 : MonoBehaviour
{   
    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    /// <summary>
    /// Public so the point 1 script can switch it on when point 1 finishes.
    /// </summary>
    public GameObject point2;
    public GameObject trashcan;
    public GameObject levelcomplete;
    public GameObject missioncontrolls;
    public missioncomplete missionComplete;
    public GameObject fillimg;
    public colliderscriptllevel5p3 level5p3;

    public RCCCarControllerV2 steeringwheel;

    bool check;

    public Material[] materials;
    public GameObject truckBody;

    public GameObject pickupbtn;

    void Start()
    {   
        // Zeroed at scene start, so only pickups made during this session count toward completion.
        PlayerPrefs.SetInt("garbagecollelv5p2",0);
        PlayerPrefs.SetInt("fillimage",1);
        truckslection();
        
    }

    // Update is called once per frame
    void Update()
    {   
        // Shared static state: the first pickup script to process the flag in a frame clears it
        // before the others can act.
        if(pickupgarbage.checkanimation == true)
        {   
            // Requires "pickuptrash" to be exactly 1; an unset key gives 0 and skips the cutscene.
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
        // The material index is the "truckcolor" pref, defaulting to 0, and it must not exceed the
        // array. Both body slots, 0 and 1, are given the same material properties.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor",0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor",0)]);
    }   


    public void OnTriggerEnter(Collider other)       //Use function for collider
    { 
        // A "Level5p2"-tagged collider schedules this GameObject's destruction for frame end.
        if(other.gameObject.tag == "Level5p2")        //Use the condition for car to store the cube
        {
            Destroy(this.gameObject);
        }
        // Not guarded by the tag check, so every trigger entry shows the button.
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


        // Works only if "Animation-l5p2" is active when searched, since Find ignores inactive
        // objects.
        animationObj = GameObject.Find("Animation-l5p2");                       //animation object set
        animationObj.GetComponent<Animation>().Play("Take 001");                //animation is started
        print("animation start");

        PlayerPrefs.SetInt("garbagecollelv5p2",1);
        // Switches the level 5 active marker from point 2 to point 3.
        PlayerPrefs.SetInt("level5 point2 is active",0);
        PlayerPrefs.SetInt("level5 point3 is active",1);



        // Example timing: the flag is seen at 0 s, the cutscene starts at 3 s, these calls run at
        // 14 s, and collider runs at 15 s.
        Invoke("maincamerainvoke", 11f);                                        //Animation end
        Invoke("trashcans", 11f);
    }

    public void maincamerainvoke()
    {
        // An unset or zero "steeringoff" leaves the steering wheel disabled. Nonzero values turn
        // it back on.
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

        // Point 2 is already 1 from pickupanimation, so the remaining four points decide
        // completion.
        if(PlayerPrefs.GetInt("garbagecollelv5p1") == 1 && PlayerPrefs.GetInt("garbagecollelv5p3") == 1 && PlayerPrefs.GetInt("garbagecollelv5p4") == 1 && PlayerPrefs.GetInt("garbagecollelv5p5") == 1)
        {   
            PlayerPrefs.SetInt("level5 is completed",1);
            PlayerPrefs.SetInt("level6 unlock",1);                            //Level in unluck
            missioncontrolls.SetActive(true);
        }    

        Invoke("collider", 1f);
    }

    public void collider()          //function for collider
    {
        collidercube.SetActive(false);          // Collider cube set false
        point2.SetActive(false);                // Garbage point is false
        // Needs level5p3 assigned; this activates point 3 for the player.
        level5p3.point3.SetActive(true);         //level5 point3 is on
    }

    public void trashcans()
    {
        trashcan.SetActive(true);
    }

}
