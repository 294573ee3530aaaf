/*
 * Drives the main menu, level selection and store scenes the way a player would and checks the
 * visible results. xUnit builds a new test class instance for every test, so each constructor's
 * Play.start runs before each test. Tests act by tapping named handlers on scripts, pressing keys
 * and waiting simulated seconds. They then assert on scene names, active objects, saved
 * PlayerPrefs, log lines and what Host records.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    public MenuTests() { Play.start(); }

    [Fact]
    public void SoundToggleIsSavedAndShownAtTheNextStart()
    {
        // The sound preference starts at 1, and one toggle sets both the preference and the
        // listener volume to 0.
        Assert.Equal(1, pref("soundOnOff"));
        Play.toggle("MainMenuScript", "soundOnOffToggle");
        Assert.Equal(0, pref("soundOnOff"));
        Assert.Equal(0f, AudioListener.volume);
        // Host.log is searched as a whole, so this passes whether the line was written at start or
        // on the toggle.
        Assert.True(logged("MainMenu sound plays"));

        // Reloading the menu and waiting 0.1 seconds lets its start code run again, so the toggle
        // must show the saved 0 as off.
        Application.LoadLevel("Mainmenu");
        Play.wait(0.1f);
        Assert.False(obj("sound toggle").GetComponent<Toggle>().isOn);
        Play.toggle("MainMenuScript", "soundOnOffToggle");
        Assert.Equal(1, pref("soundOnOff"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        // The static Instance must be the very component found in the scene.
        Assert.Same(script<MainMenuScript>(), MainMenuScript.Instance);
        Play.tap("MainMenuScript", "setting");
        Assert.True(on("settingpanel"));
        // Opening checks the Animator is enabled as well as the panel being active.
        Assert.True(obj("settingpanel").GetComponent<Animator>().enabled);
        Assert.False(on("menupanel"));
        Assert.False(on("quitdialog"));
        Play.tap("MainMenuScript", "settingpanelclosebtn");
        Assert.False(on("settingpanel"));
        Assert.True(on("menupanel"));
    }

    [Fact]
    public void EscapeShowsAndHidesTheQuitDialogAndQuitEnds()
    {
        // Escape works as a switch: the first press swaps the menu panel for the quit dialog and
        // the second swaps them back.
        Play.key(KeyCode.Escape);
        Assert.True(on("quitdialog"));
        Assert.False(on("menupanel"));
        Play.key(KeyCode.Escape);
        Assert.False(on("quitdialog"));
        Assert.True(on("menupanel"));
        Play.tap("MainMenuScript", "quitbtn");
        Assert.True(on("quitdialog"));
        Play.tap("MainMenuScript", "quit");
        // Quitting is seen only through the flag Host sets.
        Assert.True(Host.quit);
    }

    [Fact]
    public void PlayLoadsLevelSelection()
    {
        Play.tap("MainMenuScript", "playbtn");
        Assert.Equal("levelselection", Application.loadedLevelName);
    }

    [Fact]
    public void ShareHandsOnTheStoreAddress()
    {
        Play.tap("MainMenuScript", "shareURL");
        // The link goes to SocialNetworks, whose last URL is compared.
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.app", SocialNetworks.lastURL);
    }
}

public class LevelSelectionTests
{
    public LevelSelectionTests() { Play.start(); }

    [Fact]
    public void LocksCoverTheLevelsNotUnlockedAndEscapeGoesBack()
    {
        // The unlock is saved before level selection loads, and the 0.1 second wait lets the locks
        // be applied, so only lock3 is hidden.
        PlayerPrefs.SetInt("level3 unlock", 1);
        Play.tap("MainMenuScript", "playbtn");
        Play.wait(0.1f);
        Assert.True(on("lock2"));
        Assert.False(on("lock3"));
        Assert.True(on("lock8"));
        Assert.Same(script<levelselection>(), levelselection.Instance);
        // Escape and the back button both lead to the main menu.
        Play.key(KeyCode.Escape);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
        Play.tap("MainMenuScript", "playbtn");
        Play.tap("levelselection", "backtomenu");
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelOneIsAlwaysOpenAndMarksOnlyItsCars()
    {
        Play.tap("MainMenuScript", "playbtn");
        Play.tap("levelselection", "levelselect", "1");
        Assert.Equal("store", Application.loadedLevelName);
        // Level 1 opens with no unlock pref saved, and only its own cars flag is set.
        Assert.Equal(1, pref("levels"));
        Assert.Equal(1, pref("level1 cars"));
        Assert.Equal(0, pref("level2 cars"));
        Assert.Equal(0, pref("level8 cars"));
    }

    [Fact]
    public void AnUnlockedLevelOpens()
    {
        PlayerPrefs.SetInt("level6 unlock", 1);
        Play.tap("MainMenuScript", "playbtn");
        Play.tap("levelselection", "levelselect", "6");
        Assert.Equal("store", Application.loadedLevelName);
        Assert.Equal(6, pref("levels"));
        Assert.Equal(1, pref("level6 cars"));
        Assert.Equal(0, pref("level1 cars"));
    }

    [Fact]
    public void ALockedLevelShowsThePanelForOneSecond()
    {
        Play.tap("MainMenuScript", "playbtn");
        Play.tap("levelselection", "levelselect", "2");
        Assert.Equal("levelselection", Application.loadedLevelName);
        Assert.True(on("lockpanel"));
        Assert.False(on("scrolling"));
        // The panel is still shown at 0.8 seconds and gone at 1.1, which pins its close to about
        // one second.
        Play.wait(0.8f);
        Assert.True(on("lockpanel"));
        Play.wait(0.3f);
        Assert.False(on("lockpanel"));
        Assert.True(on("scrolling"));
    }
}

public class StoreTests
{
    /// <summary>
    /// Every store test starts in the store reached through level 1.
    /// </summary>
    public StoreTests()
    {
        Play.start();
        Play.tap("MainMenuScript", "playbtn");
        Play.tap("levelselection", "levelselect", "1");
    }

    [Fact]
    public void MoveDrivesOnAndPaintsUntilItComesBackToTheStart()
    {
        Play.tap("movetowards", "Move", "1");
        // Both materials of the truck take the chosen colour.
        Assert.Equal("red,red", colour("store truck"));
        Play.wait(2);
        // Two seconds of driving carries the truck to x 10, checked to three decimals.
        Assert.Equal(10f, obj("store truck").transform.position.x, 3);
        Play.tap("movetowards", "Move", "2");
        Assert.Equal("green,green", colour("store truck"));
        Play.wait(2);
        Play.tap("movetowards", "Move", "1");
        // After the second trip the truck is back at x 0, and this Move neither moves it nor
        // repaints it.
        Assert.Equal(0f, obj("store truck").transform.position.x);
        Assert.Equal("green,green", colour("store truck"));
    }

    [Fact]
    public void UPaintsTheNextColourAndPlaySavesTheColourShown()
    {
        Play.tap("movetowards", "Move", "3");
        Play.key(KeyCode.U);
        Assert.Equal("yellow,yellow", colour("store truck"));
        // U moves through the colours in turn, so after Move 3 the first press gives yellow and
        // the second wraps to red.
        Play.key(KeyCode.U);
        Assert.Equal("red,red", colour("store truck"));
        Play.tap("movetowards", "playbtn");
        // The colour shown is saved as 1, the same number Move uses for red, and gameplay paints
        // its truck with it.
        Assert.Equal(1, pref("truckcolor"));
        Assert.Equal("gameplay", Application.loadedLevelName);
        Play.wait(0.1f);
        Assert.Equal("red,red", colour("truck"));
    }
}
