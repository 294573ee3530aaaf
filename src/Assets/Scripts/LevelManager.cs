/*
 * Runs one timed level in the scene. Start reads saved preferences (sound, truck colour, chosen
 * level), activates one of eight level objects and sets its time limit, then pauses the game until
 * the player picks a control mode through steering or accelero. Each frame, Update shows how many
 * checkpoints remain by testing which point objects are active, counts timeLeft down and, on the
 * first frame it drops below zero, shows a time-up image and schedules the watch-video offer. The
 * PlayerPrefs key "timestoped" and the check flag are shared by Update, rewardsuccess and
 * gamefailed, and they decide whether a timeout fires again and whether gameover is called.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public moveright rightarrow;
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level1p1;
    public GameObject level2p1;
    public GameObject level2p2;
    public GameObject level3p1;
    public GameObject level3p2;
    public GameObject level3p3;
    public GameObject level4p1;
    public GameObject level4p2;
    public GameObject level4p3;
    public GameObject level4p4;
    public GameObject level5p1;
    public GameObject level5p2;
    public GameObject level5p3;
    public GameObject level5p4;
    public GameObject level5p5;
    public GameObject level6p1;
    public GameObject level6p2;
    public GameObject level6p3;
    public GameObject level7p1;
    public GameObject level7p2;
    public GameObject level7p3;
    public GameObject level8p1;
    public GameObject level8p2;
    public GameObject level8p3;
    public GameObject selectcarcontrol;
    public Text txt;
    /// <summary>
    /// Must hold at least 23 entries, because Start indexes elements 0 through 22.
    /// </summary>
    public GameObject[] levelspoints;
    public missioncomplete missionComplete;
    public Text text;
    /// <summary>
    /// Seconds remaining. Start overwrites it for each level, Update subtracts scaled frame time
    /// from it, and rewardsuccess resets it to 30.
    /// </summary>
    public float timeLeft;
    /// <summary>
    /// Level number 1–8, copied from the "levels" key in Start. It stays 0 for any other stored
    /// value, and then Update never runs a timeout branch.
    /// </summary>
    private int levelcount;
    public RCCCarControllerV2 controls;
    public GameObject lastpoint;
    public Material[] materials;
    public GameObject truckBody;
    public GameObject gamecontrolls;
    public GameObject watchvideo;
    public GameObject timer;
    public GameObject timeupimg;
    /// <summary>
    /// Set to true after a rewarded extension, and while it is true gamefailed does not call
    /// gameover. Start and each timeout set it back to false.
    /// </summary>
    public bool check;

	private static LevelManager instance;

	/// <summary>
	/// Finds the scene instance lazily when the property is read before Start has assigned it.
	/// </summary>
	public static LevelManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<LevelManager>();
			}
			return instance;

		}

	}

    // Use this for initialization
    void Start () {
		instance = this;

        PlayerPrefs.SetInt("lastpoint", 0);

        truckslection();
        check = false;

        // Opens the one-shot timeout latch, so the countdown in Update can trigger a timeout in
        // this session.
        PlayerPrefs.SetInt("timestoped",0);
        // PlayerPrefs.GetInt returns 0 for a missing key, so sound stays muted unless the key has
        // been saved as a nonzero value.
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }

        selectcarcontrol.SetActive(true);
        // l runs from 2 to 24, so the index l - 2 covers 0..22. Only the listed values are
        // switched on, which gives indices 0, 1, 3, 6, 10, 15, 18 and 21. For example, l = 5
        // activates index 3 and l = 4 deactivates index 2.
        for (int l= 2; l < 25; l++)
        {
            if(l==2|| l == 3 || l ==5 || l == 8 || l ==12 || l == 17 || l == 20|| l ==23) {
                levelspoints[l - 2].SetActive(true);
            }
            else
            {
                levelspoints[l - 2].SetActive(false);
            }
        }

		// The freemodepoints component must sit on this same GameObject. A stored 1 disables it,
		// and any other value (including a missing key) enables it.
		if (PlayerPrefs.GetInt ("freemodescriptoff") == 1) {
			GetComponent<freemodepoints> ().enabled = false;
		} else {
			GetComponent<freemodepoints> ().enabled = true;
		}
         
        PlayerPrefs.SetInt("load", 0);

            // Invoke counts scaled time, so the hideads call below would never fire while
            // timeScale was 0.
            Time.timeScale = 1f;

        // Each branch enables exactly one level object, disables the other seven, sets the time
        // limit in seconds and saves that level's active flag.
        if (PlayerPrefs.GetInt("levels") == 1)
        {
					timeLeft = 130f;
					level1.SetActive(true);
                    level2.SetActive(false);
                    level3.SetActive(false);
                    level4.SetActive(false);
                    level5.SetActive(false);
                    level6.SetActive(false);
                    level7.SetActive(false);
                    level8.SetActive(false);
            levelcount = 1;

            // Only the level 1 branch sets levelselection.num.
            levelselection.num = 1;
            PlayerPrefs.SetInt("level1 is active", 1);
        }
        else if (PlayerPrefs.GetInt("levels") == 2)
        {
			timeLeft = 160f;
			level2.SetActive(true);
            level3.SetActive(false);
            level4.SetActive(false);
            level5.SetActive(false);
            level1.SetActive(false);
            level6.SetActive(false);
            level7.SetActive(false);
            level8.SetActive(false);
            levelcount = 2;
            PlayerPrefs.SetInt("level2 is active", 1);

        }
        else if (PlayerPrefs.GetInt("levels") == 3)
        {
            timeLeft = 195f;
            level2.SetActive(false);
            level3.SetActive(true);
            level4.SetActive(false);
            level5.SetActive(false);
            level1.SetActive(false);
            level6.SetActive(false);
            level7.SetActive(false);
            level8.SetActive(false);
            levelcount = 3;
            PlayerPrefs.SetInt("level3 is active", 1);

        }
        else if (PlayerPrefs.GetInt("levels") == 4)
        {
            timeLeft = 210f;
            level2.SetActive(false);
            level3.SetActive(false);
            level4.SetActive(true);
            level5.SetActive(false);
            level1.SetActive(false);
            level6.SetActive(false);
            level7.SetActive(false);
            level8.SetActive(false);
            levelcount = 4;
            // Level 4 also resets two level-3 keys to 0 before setting its own flag.
            PlayerPrefs.SetInt("level3 is active", 0);
            PlayerPrefs.SetInt("level3 point3 is active", 0);
            PlayerPrefs.SetInt("level4 is active", 1);

        }
        else if (PlayerPrefs.GetInt("levels") == 5)
			{
					timeLeft = 270f;
					level2.SetActive(false);
					level3.SetActive(false);
					level4.SetActive(false);
					level5.SetActive(true);
					level1.SetActive(false);
					level6.SetActive(false);
					level7.SetActive(false);
					level8.SetActive(false);
					levelcount = 5;
					PlayerPrefs.SetInt("level5 is active", 1);

			}
			else if (PlayerPrefs.GetInt("levels") == 6)
			{
					timeLeft = 160f;
					level2.SetActive(false);
					level3.SetActive(false);
					level4.SetActive(false);
					level5.SetActive(false);
					level1.SetActive(false);
					level6.SetActive(true);
					level7.SetActive(false);
					level8.SetActive(false);
					levelcount = 6;
					PlayerPrefs.SetInt("level6 is active", 1);

			}
			else if (PlayerPrefs.GetInt("levels") == 7)
			{
					timeLeft = 165f;
					level2.SetActive(false);
					level3.SetActive(false);
					level4.SetActive(false);
					level5.SetActive(false);
					level1.SetActive(false);
					level6.SetActive(false);
					level7.SetActive(true);
					level8.SetActive(false);
					levelcount = 7;
					PlayerPrefs.SetInt("level7 is active", 1);

			}
			else if (PlayerPrefs.GetInt("levels") == 8)
			{
					timeLeft = 155f;
					level2.SetActive(false);
					level3.SetActive(false);
					level4.SetActive(false);
					level5.SetActive(false);
					level1.SetActive(false);
					level6.SetActive(false);
					level7.SetActive(false);
					level8.SetActive(true);
					levelcount = 8;
					PlayerPrefs.SetInt("level8 is active", 1);

			}

        // Deferred by 0.01 s of scaled time. hideads then freezes the game until steering or
        // accelero restores timeScale.
        Invoke("hideads", 0.01f);
    }
    void hideads()
    {
        
            // With timeScale at 0, Time.deltaTime is 0, so the countdown in Update stands still
            // while the control selection panel is showing.
            Time.timeScale = 0f;
      

    }
    /// <summary>
    /// Turns steeringWheelControl and accelerometer steering off and saves steeringoff = 0, so
    /// rewardsuccess can restore the same mode later. It also unfreezes time and swaps the
    /// selection panel for the game controls.
    /// </summary>
    public void steering()
    {
         Time.timeScale = 1f;

        PlayerPrefs.SetInt("steeringoff", 0);
        controls.steeringWheelControl = false;
        controls.useAccelerometerForSteer = false;
        selectcarcontrol.SetActive(false);
        gamecontrolls.SetActive(true);

    }
    /// <summary>
    /// Turns steering-wheel control on and accelerometer steering off, and saves steeringoff = 1.
    /// In every other respect it matches steering.
    /// </summary>
    public void accelero()
    {
         Time.timeScale = 1f;

        controls.steeringWheelControl = true;
        controls.useAccelerometerForSteer = false;
        selectcarcontrol.SetActive(false);
        PlayerPrefs.SetInt("steeringoff", 1);
        gamecontrolls.SetActive(true);
    }

    /// <summary>
    /// The index comes from the saved "truckcolor" value (0 when unset) and must fall within
    /// materials. The body's renderer needs at least two material slots. Renderer.materials returns
    /// per-renderer instances, so copying properties into them leaves the shared material assets
    /// unchanged.
    /// </summary>
    public void truckslection()
    {
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);

    }

    /// <summary>
    /// Only asks AdsManager to show a rewarded ad. It does not change the timer itself.
    /// </summary>
    public void extratime()
    {
        AdsManager.Instance.ShowRewardedUnityADS();
    }

    /// <summary>
    /// Grants 30 more seconds, hides the failure dialog, shows the timer and controls again,
    /// reopens the timeout latch ("timestoped" = 0) and sets check so gamefailed skips gameover. It
    /// restores the steering mode from steeringoff because showwatchvideo switched
    /// steeringWheelControl off.
    /// </summary>
    public void rewardsuccess()
    {
        timeLeft = 30f;
        missionComplete.faileddialogs.SetActive(false);
		missionComplete.rcccanvas.SetActive(true);
		watchvideo.SetActive(false);
        timer.SetActive(true);
        check = true;
        gamecontrolls.SetActive(true);
        PlayerPrefs.SetInt("timestoped", 0);
        if (PlayerPrefs.GetInt("steeringoff") == 0)
        {
            controls.steeringWheelControl = false;
            print("steeringcontrols onnnnnnnn");

        }
        else
        {
            controls.steeringWheelControl = true;
            print("steeringcontrols offffff");


        }
    }

    // Update is called once per frame
    void Update () {
    
        // Checkpoint counter: a point object that is still active means that point is still to be
        // reached. Level 1 has two points, so the text reads "2/2" while level1p1 is active and
        // "1/2" otherwise.
        if (levelcount == 1)
        {
            if (level1p1.activeInHierarchy)
            {
                txt.text = "2/2";
            }
            else
            {
                txt.text = "1/2";
            }
        }

            // For levels 2–4, the first active object in the chain decides the text, and if none
            // of them (including lastpoint) is active the text keeps its previous value. For
            // example, in level 3 with level3p1 inactive and level3p2 active, the text reads
            // "3/4".
            if (PlayerPrefs.GetInt("levels") == 2)
            {
                if (level2p1.activeInHierarchy)
                {
                    txt.text = "3/3";
                }
                else if (level2p2.activeInHierarchy)
                {
                    txt.text = "2/3";
                }
                else if(lastpoint.activeInHierarchy)
                {
                    txt.text = "1/3";
                }
            }

            if (PlayerPrefs.GetInt("levels") == 3)
            {
                if (level3p1.activeInHierarchy)
                {
                    txt.text = "4/4";
                }
                else if (level3p2.activeInHierarchy)
                {
                    txt.text = "3/4";
                }
                else if (level3p3.activeInHierarchy)
                {
                    txt.text = "2/4";
                }
                else if (lastpoint.activeInHierarchy)
                {
                    txt.text = "1/4";
                }
            }



            if (PlayerPrefs.GetInt("levels") == 4)
            {
                if (level4p1.activeInHierarchy)
                {
                    txt.text = "5/5";
                }
                else if (level4p2.activeInHierarchy)
                {
                    txt.text = "4/5";
                }
                else if (level4p3.activeInHierarchy)
                {
                    txt.text = "3/5";
                }
                else if (level4p4.activeInHierarchy)
                {
                    txt.text = "2/5";
                }
                else if(lastpoint.activeInHierarchy)
                {
                    txt.text = "1/5";
                }
            }

            if (PlayerPrefs.GetInt("levels") == 5)
            {
                // These are separate checks, so when several points are active the one tested last
                // sets the text. lastpoint is consulted only when level5p5 is inactive.
                if (level5p1.activeInHierarchy)
                {
                    txt.text = "6/6";
                    print("level5p1111");

                }
                if (level5p2.activeInHierarchy)
                {
                    txt.text = "5/6";
                }
                if (level5p3.activeInHierarchy)
                {
                    txt.text = "4/6";
                }
                if (level5p4.activeInHierarchy)
                {
                    txt.text = "3/6";
                }
                if (level5p5.activeInHierarchy)
                {
                    txt.text = "2/6";
                }
                else if(lastpoint.activeInHierarchy)
                {
                    txt.text = "1/6";
                    print("ayaaaaaaaaaaaaaaa");
                }
            }

            // Levels 6–8 use the same separate-check pattern, with three named points plus
            // lastpoint out of four.
            if (PlayerPrefs.GetInt("levels") == 6)
            {
                if (level6p1.activeInHierarchy)
                {
                    txt.text = "4/4";
                }
                if (level6p2.activeInHierarchy)
                {
                    txt.text = "3/4";
                }
                if (level6p3.activeInHierarchy)
                {
                    txt.text = "2/4";
                }
                else if(lastpoint.activeInHierarchy)
                {
                    txt.text = "1/4";
                }
            }

            if (PlayerPrefs.GetInt("levels") == 7)
            {
                if (level7p1.activeInHierarchy)
                {
                    txt.text = "4/4";
                }
                if (level7p2.activeInHierarchy)
                {
                    txt.text = "3/4";
                }
                if (level7p3.activeInHierarchy)
                {
                    txt.text = "2/4";
                }
                else if(lastpoint.activeInHierarchy)
                {
                    txt.text = "1/4";
                }
            }


            if (PlayerPrefs.GetInt("levels") == 8)
            {
                if (level8p1.activeInHierarchy)
                {
                    txt.text = "4/4";
                }
                if (level8p2.activeInHierarchy)
                {
                    txt.text = "3/4";
                }
                if (level8p3.activeInHierarchy)
                {
                    txt.text = "2/4";
                }
                else if(lastpoint.activeInHierarchy)
                {
                    txt.text = "1/4";
                }
            }


        // Uses scaled frame time, so setting timeScale to 0 stops the countdown.
        timeLeft -= Time.deltaTime;

        // Rounds to the nearest whole second for display, so 129.6 shows "130". Once the limit
        // passes, negative values appear because timeLeft keeps falling.
        text.text = "" + Mathf.Round(timeLeft);

        // The eight branches are identical and need levelcount to be 1–8. "timestoped" acts as a
        // one-shot latch: the first frame with timeLeft below zero sets it to 1, and later frames
        // skip the block until rewardsuccess resets it.
        if(levelcount==1)
            {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);

                    // The time-up sequence runs only when neither the completion dialog nor the
                    // failure dialog is showing. The latch is set either way, so a timeout that
                    // happens while a dialog is up produces no time-up image.
                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        // Invoke counts scaled time, so the video offer appears after 3 s of
                        // running game time.
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }


                }
            }
            }
            else if (levelcount == 2)
                {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);

                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }

                }
            }
            }
                else if (levelcount == 3)
                {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);

                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }
                }
            }
            }
                else if (levelcount == 4)
                {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);

                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }
                }
            }
            }
                else if (levelcount == 5)
                {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);

                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }

                }
            }
            }
                else if (levelcount == 6)
                {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);

                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }


                }
            }
            }
                else if (levelcount == 7)
                {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);
                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }


                }
            }
            }
                else if (levelcount == 8)
                {
            if (PlayerPrefs.GetInt("timestoped") == 0)
            {
                if (timeLeft < 0)
                {
                    PlayerPrefs.SetInt("timestoped", 1);

                    if (!(missionComplete.completedialogs.activeInHierarchy) && !(missionComplete.faileddialogs.activeInHierarchy))
                    {
                        timeupimg.SetActive(true);
                        timer.SetActive(false);
                        Invoke("showwatchvideo", 3f);
                        check = false;
                    }


                }
            }
            }
          
        
    }

    /// <summary>
    /// Hides the video offer, then ends the game through missionComplete.gameover unless check
    /// shows that an extension has already been granted.
    /// </summary>
    public void gamefailed()
    {

        watchvideo.SetActive(false);
        if(check==false)
        {
           missionComplete.gameover();

        }
      

    }

    /// <summary>
    /// Scheduled 3 s after a timeout and skipped if the completion dialog is showing by then. It
    /// switches steeringWheelControl off, and rewardsuccess later restores it from steeringoff.
    /// </summary>
    public void showwatchvideo()
    {
        if(!missionComplete.completedialogs.activeInHierarchy)
        {
            gamecontrolls.SetActive(false);
            timeupimg.SetActive(false);
            watchvideo.SetActive(true);
            controls.steeringWheelControl = false;
        }

    
    }

}
