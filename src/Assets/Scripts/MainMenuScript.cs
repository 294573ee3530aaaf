/*
 * Drives the main menu. Start applies the saved sound setting and creates it as on when absent.
 * Button handlers switch between the menu, settings and quit panels, load the level selection
 * scene, save sound changes and share a store link. In the "Mainmenu" scene, each Escape press
 * alternates between opening and closing the quit dialog, tracked by checkquit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MainMenuScript : MonoBehaviour {
    GameObject helpScreen = null;
    GameObject ExitDialog = null;    	
	bool isMainMenuEnable  = false;
	GameObject RateUs = null;
	GameObject ModeSelect = null;
	GameObject logo = null;
	bool isFirstTym;
	public GameObject settingpanel;
	public GameObject settingpanelclose;
	public GameObject soundOnOff;
	public GameObject quitdialog;
	public Toggle soundOnOffToggle;
	public GameObject menupanel;
	private static MainMenuScript instance;

    GameObject transparentBg = null;

	int soundOnOrOff = 1;

	bool checkquit;

    // Use this for initialization
    void Start () {

        checkquit = false;
       

        // On first run the key is missing, so it is saved as 1 and the toggle is shown on.
        // AudioListener.volume is left unchanged in that case.
        if (PlayerPrefs.HasKey ("soundOnOff")) {
			if(PlayerPrefs.GetInt("soundOnOff") == 1)
			{
				soundOnOffToggle.isOn = true;
				AudioListener.volume = 1;
			}
			else
			{
				soundOnOffToggle.isOn = false;
				AudioListener.volume = 0;
			}

		}
		else
		{
			PlayerPrefs.SetInt("soundOnOff",soundOnOrOff);
			soundOnOffToggle.isOn = true;
		}
        Time.timeScale = 1f;

        Invoke("MenuADscall", 0.01f);

    }

	void MenuADscall()
	{
         
    }

    // Update is called once per frame
    void Update () {

        // checkquit flips on each Escape press, so successive presses alternate between quitbtn
        // and noquit.
        if (Application.loadedLevelName == "Mainmenu")
        {
            if (Input.GetKeyDown(KeyCode.Escape) && checkquit == false)
            {
                quitbtn();
                checkquit = true;
            }
            else if (Input.GetKeyDown(KeyCode.Escape) && checkquit == true)
            {
                noquit();
                checkquit = false;
            }

        }
    }
	
	public static MainMenuScript Instance{
		get {
			if(instance == null){
				instance = FindObjectOfType<MainMenuScript>();
			}
			return instance;
		}
	}
	/// <summary>
	/// Loads the scene by name, so a scene called "levelselection" must be included in the build.
	/// </summary>
	public void playbtn()
    {
		Application.LoadLevel ("levelselection");


    }
    public void setting()
    {
        settingpanel.GetComponent<Animator>().enabled = true;
		settingpanel.SetActive(true);
		menupanel.SetActive(false);
		quitdialog.SetActive(false);

    }

	public void settingpanelclosebtn()
	{
		settingpanel.SetActive(false);
		menupanel.SetActive(true);
	}
	public void quitbtn()
    {
        quitdialog.GetComponent<Animator>().enabled = true;
		quitdialog.SetActive(true);
		menupanel.SetActive(false);
		settingpanel.SetActive(false);
        Invoke("quitdilougsads", 1f);

    }
    void quitdilougsads()
    {
       
    }
    public void quit()
    {
        Application.Quit();
    }
	public void noquit()
	{

        quitdialog.SetActive(false);
		quitdialog.GetComponent<Animator>().enabled = false;
		menupanel.SetActive(true);

        Invoke("Hidequitdilougsads", 0.01f);
    }
    void Hidequitdilougsads()
    {
        
    }


    public void more()
    {


    }
	/// <summary>
	/// Plays the attached AudioSource first, then saves 1 or 0 under soundOnOff. That is the same
	/// key LevelManager reads to mute gameplay.
	/// </summary>
	public void soundOnOffAction()
    {
        GetComponent<AudioSource>().Play();

        if(soundOnOffToggle.isOn == true)
		{
			soundOnOrOff = 1;
			PlayerPrefs.SetInt("soundOnOff",soundOnOrOff);
			AudioListener.volume = 1;
		}
		else
		{
			soundOnOrOff = 0;
			PlayerPrefs.SetInt("soundOnOff",soundOnOrOff);
			AudioListener.volume = 0;
		}
	}


	public void shareURL()
	{
		SocialNetworks.ShareURL ("https://play.google.com/store/apps/details?id=com.example.app", "com.example.app");
	}
	
}
