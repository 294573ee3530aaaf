/*
 * Drives the level-select screen. On start it resumes normal time and shows or hides a lock image
 * for levels 2 to 8 from their PlayerPrefs unlock flags. Buttons call levelselect, which either
 * records the chosen level and opens the store scene, or briefly shows a lock panel in place of
 * the scrolling list.
 */
using UnityEngine;

public class levelselection : MonoBehaviour {
	public static int num;
	public int levellock;
	public GameObject lockpanel;
	public GameObject scrolling;
	public GameObject[] lockimges;

	void Start ()
    {
		// Time is reset because the gameplay dialogs in missioncomplete leave Time.timeScale at 0.
		Time.timeScale = 1.0f;

        // Level i uses lockimges[i - 2], so levels 2–8 map to indices 0–6; level 2 uses index 0.
        for (int i = 2; i < 9; i++) 
        {
			// GetInt returns 0 for a missing key, so a level never unlocked keeps its lock shown.
			int locks = PlayerPrefs.GetInt ("level" + i + " unlock");

			if (locks == 1)
            {
				lockimges[i - 2].SetActive (false);
			} 
            else
            {
				lockimges[i - 2].SetActive (true);
			}
		}
		Invoke("levelselectionADscall", 0.01f);

	}

   void levelselectionADscall()
    {
    }
	void Update () {
		if (Application.loadedLevelName == "levelselection") {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.LoadLevel ("Mainmenu");
			}
		}
	}
	public void levelselect(int num)
    {
		PlayerPrefs.SetInt ("freemodeslect",1);
		PlayerPrefs.SetInt ("freemodescriptoff",1);
		int locked = PlayerPrefs.GetInt ("level" + num + " unlock");

		// Level 1 is playable whatever its unlock flag holds.
		if (locked == 1 || num == 1) {
			Application.LoadLevel("store");
			PlayerPrefs.SetInt ("levels", num);
            // Marks only the chosen level's "cars" flag; for num = 3, "level3 cars" becomes 1 and
            // levels 0–2 and 4–8 become 0.
            for (int i = 0; i < 9; i++)
            {
                print("for loop workingggggggggggggggg" + i);
                if (i == num)
                {
                    PlayerPrefs.SetInt("level" + i + " cars", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("level" + i + " cars", 0);
                }
                print("forloop elseeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeee" + i);
                CallAndroidUtil.GetInstance.CallAndroid("chaping");
            }
		}
        else
        {
			// lockpanel1 undoes this swap one second later.
			lockpanel.SetActive (true);
			scrolling.SetActive (false);
			Invoke ("lockpanel1", 1.0f);
		}
	}
	public void backtomenu(){
		Application.LoadLevel ("Mainmenu");
	}
	public void lockpanel1(){
		lockpanel.SetActive (false);
		scrolling.SetActive (true);
	}
	private static levelselection instance = null;
	public static levelselection Instance
	{
		get
		{
			
			if (instance == null) 
			{
				instance = FindObjectOfType<levelselection> ();
			}
			return instance;
		}
	}

}
