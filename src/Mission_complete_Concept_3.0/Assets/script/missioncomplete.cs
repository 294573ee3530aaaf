/*
 * Runs the in-game pause, fail and win dialogs, keeping Time.timeScale, the RCC canvas,
 * steering-wheel input and audio in step. pause acts only while time runs at 1 and freezes it
 * through ADscall; resumegame acts only while time is 0. gameover and wingame each check that the
 * other's dialog is not active, then stop time one second later. Escape toggles pause only while
 * neither end dialog is showing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class missioncomplete : MonoBehaviour 
{
	public GameObject flatbed;
	public GameObject rcccanvas;
	public GameObject menu;
	public GameObject retry;
	public GameObject resume;
	public GameObject pausedialogs;
	public GameObject faileddialogs;
	public GameObject completedialogs;
	public RCCCarControllerV2 steeringwheel;
	bool gamefail;
	static missioncomplete instance;

	bool pauseads;
	bool gamewin;



    public static missioncomplete Instance
    {
        get
        {

            if (instance == null)
            {
                instance = FindObjectOfType<missioncomplete>();
            }
            return instance;
        }
    }

	void Start()
	{
		pauseads = false;
		gamewin = false;
		gamefail = false;
		Invoke ("hideads", 1.0f);
	}
	void Update () 
	{
		// Escape is ignored once a fail or complete dialog is visible.
		if(!faileddialogs.activeInHierarchy && !completedialogs.activeInHierarchy)
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if(!pausedialogs.activeInHierarchy)
			{
				pause();
			}
			else if(pausedialogs.activeInHierarchy)
			{
				resumegame();
			}
		} 

	}

	public void pause()
	{
		// The 1.0 check keeps pause from rerunning once time is frozen.
		if(Time.timeScale==1.0f)
		{
			rcccanvas.SetActive (false);
			pausedialogs.SetActive (true);
			// Audio is muted here and restored in resumegame from the "soundOnOff" setting.
			AudioListener.volume = 0f;
			pausedialogs.GetComponent<Animator> ().enabled = true;
			steeringwheel.steeringWheelControl = false;
			Invoke ("ADscall", 0.01f);
			CallAndroidUtil.GetInstance.CallAndroid("chaping");

		}
	}
   void ADscall()
    {
        pauseads = true;
        Time.timeScale = 0.0f;
    }
	public void resumegame()
	{
		pauseads = false;
		// Only undoes a pause after time has been set to 0.
		if(Time.timeScale==0.0f)
		{
			Time.timeScale=1.0f;
			rcccanvas.SetActive (true);
			// A "steeringoff" value of 0 keeps the steering wheel off; any other value turns it
			// on.
			if (PlayerPrefs.GetInt ("steeringoff") == 0) {
				steeringwheel.steeringWheelControl = false;
			} else {
				steeringwheel.steeringWheelControl = true;
			}
			pausedialogs.SetActive (false);
			pausedialogs.GetComponent<Animator> ().enabled = false;
			// A "soundOnOff" value of 0 keeps the game silent; any other value restores full
			// volume.
			if(PlayerPrefs.GetInt("soundOnOff")==0)
			{
				AudioListener.volume = 0f;
			}
			else
			{
				AudioListener.volume = 1f;
			}
		}
    }   

	public void gameover()
	{
		if (!completedialogs.activeInHierarchy) {
			faileddialogs.GetComponent<Animator> ().enabled = true;
			faileddialogs.SetActive (true);
			rcccanvas.SetActive (false);
			steeringwheel.steeringWheelControl = false;
			Invoke ("gameoverads", 0.01f);
			// Invoke counts scaled time, so this fires while time still runs at 1, after the
			// dialog's animator has had a second to play.
			Invoke ("GamePausedOnFailed",1.0f);
		}
    }
	void GamePausedOnFailed()
	{
		Time.timeScale = 0.0f;
	}
    void gameoverads()
    {
		// gamefail limits the log line to the first call, but the "chaping" call runs every time.
		if (!gamefail) {
			print ("gameover ads called...");
		}
		gamefail = true;
		CallAndroidUtil.GetInstance.CallAndroid ("chaping");

    }
	public void wingame()
	{
		if (!faileddialogs.activeInHierarchy)
        {
			completedialogs.GetComponent<Animator> ().enabled = true;
			steeringwheel.steeringWheelControl = false;
			completedialogs.SetActive (true);
			Invoke ("levelCompleteads", 0.01f);
			// Reuses the fail-path freeze to stop time after the win dialog appears.
			Invoke ("GamePausedOnFailed",1.0f);
		}
    }
     void levelCompleteads()
    {
		if (!gamewin) {
			print(gamewin + "gamewin false");
			print ("gamewin ads called...");
		}
		gamewin = true;
		CallAndroidUtil.GetInstance.CallAndroid ("chaping");
		print(gamewin + "gamewin true");
        
    }
	public void Mainmenu()
	{
		Application.LoadLevel ("Mainmenu");
	}
	public void restart()
	{
		Application.LoadLevel (Application.loadedLevel);
		Invoke ("hideads", 1.0f);
	}
	/// <summary>
	/// Invoked one second after Start.
	/// </summary>
	void hideads()
	{
		AdsManager.Instance.hideBanner ();
	}
	public void nextlevel()
	{
		// Every branch loads levelselection. If none of the "levelN is completed" flags for 1–8
		// equals 1, no scene is loaded.
		if(PlayerPrefs.GetInt("level1 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
		else if(PlayerPrefs.GetInt("level2 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
		else if(PlayerPrefs.GetInt("level3 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
		else if(PlayerPrefs.GetInt("level4 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
		else if(PlayerPrefs.GetInt("level5 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
		else if(PlayerPrefs.GetInt("level6 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
		else if(PlayerPrefs.GetInt("level7 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
		else if(PlayerPrefs.GetInt("level8 is completed")==1)
		{
			Application.LoadLevel ("levelselection");
		}
	}
}
