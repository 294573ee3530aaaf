/*
 * Plays whole levels through Play and then checks the scene, the HUD text and PlayerPrefs. xUnit
 * builds a new GameplayTests for each test and each theory row, so the constructor's Play.start
 * gives each one a fresh run from Mainmenu. Play.wait advances in frames of Play.step, 0.05 s
 * each, so every timed expectation below corresponds to a whole number of such frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
    public GameplayTests() { Play.start(); }

    /// <summary>
    /// Each row pairs a level with the starting time its HUD must show as text; for example, level
    /// 3 starts at "195".
    /// </summary>
    [Theory]
    [InlineData(1, "130")]
    [InlineData(2, "160")]
    [InlineData(3, "195")]
    [InlineData(4, "210")]
    [InlineData(5, "270")]
    [InlineData(6, "160")]
    [InlineData(7, "165")]
    [InlineData(8, "155")]
    public void LevelStartsWithItsRootItsTimeTheTruckColourAndTheSoundSetting(int level, string time)
    {
        // "soundOnOff" is set to 0 before entering the level, so the level is expected to start
        // with AudioListener.volume at 0.
        PlayerPrefs.SetInt("soundOnOff", 0);
        toLevel(level, 2);
        // Only the index equal to level may give true among the eight level roots.
        for (int l = 1; l <= 8; l++) Assert.Equal(l == level, on("level" + l));
        Assert.Equal(time, obj("time").GetComponent<Text>().text);
        Assert.Equal("blue,blue", colour("truck"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(script<freemodepoints>().enabled);
        Assert.True(on("selectcarcontrol"));
        // The level waits paused at timeScale 0 until a control scheme is chosen. The next test
        // shows that choosing one brings it to 1.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ControlChoiceSetsTheCarControllerAndLetsTimeRun()
    {
        toLevel(1);
        RCCCarControllerV2 car = script<RCCCarControllerV2>();
        // accelero is expected to turn steeringWheelControl on and store "steeringoff" as 1, and
        // steering then sets both back to false and 0.
        Play.tap("LevelManager", "accelero");
        Assert.True(car.steeringWheelControl);
        Assert.Equal(1, pref("steeringoff"));
        Assert.False(on("selectcarcontrol"));
        Assert.True(on("gamecontrolls"));
        Assert.Equal(1f, Time.timeScale);
        Play.tap("LevelManager", "steering");
        Assert.False(car.steeringWheelControl);
        Assert.False(car.useAccelerometerForSteer);
        Assert.Equal(0, pref("steeringoff"));
    }

    [Fact]
    public void HudCountsDownAndShowsTheStopsLeft()
    {
        toLevel(3);
        Play.tap("LevelManager", "steering");
        // Level 3 starts at 195, and 10 seconds are 200 frames of 0.05 s, which leaves 185.
        Play.wait(10);
        Assert.Equal("185", obj("time").GetComponent<Text>().text);
        // Level 3 has three stops plus the last point, so before any pickup the counter reads 4/4.
        Assert.Equal("4/4", obj("points").GetComponent<Text>().text);
    }

    [Fact]
    public void CollectingGarbagePlaysTheUnloadThenHandsOnToTheNextPoint()
    {
        toLevel(3);
        Play.tap("LevelManager", "accelero");
        Play.enter("level3p1");
        Assert.True(on("pickupbtn"));
        Play.tap("pickupgarbage", "pickup");
        Assert.False(on("pickupbtn"));
        // 2.8 s is still inside the 3 s delay before the unload, so the main camera stays on; the
        // further 0.3 s passes that delay.
        Play.wait(2.8f);
        Assert.True(on("maincamera"));
        Play.wait(0.3f);
        Assert.True(logged("Animation33 plays Take 001"));
        Assert.True(on("animationcamera"));
        Assert.False(on("maincamera"));
        Assert.False(on("missioncontrolls"));
        Assert.False(script<RCCCarControllerV2>().steeringWheelControl);
        Assert.Equal(1, pref("garbagecollelv3p1"));
        // After the 11 s wait the cameras and controls are expected back, with steering on because
        // accelero stored "steeringoff" as 1.
        Play.wait(11);
        Assert.True(on("maincamera"));
        Assert.True(on("missioncontrolls"));
        Assert.True(script<RCCCarControllerV2>().steeringWheelControl);
        Assert.True(on("level3p1"));
        // The stop is hidden, and the next one shown, only one second after the cameras return.
        Play.wait(1);
        Assert.False(on("level3p1"));
        Assert.True(on("level3p2"));
    }

    // Each level's points in order, each handing on to the next; the last sets the level's flags and opens the last point.
    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 2)]
    [InlineData(3, 3)]
    [InlineData(4, 4)]
    [InlineData(5, 5)]
    [InlineData(6, 3)]
    [InlineData(7, 3)]
    [InlineData(8, 3)]
    public void LevelIsFinishedAtItsLastPoint(int level, int points)
    {
        toLevel(level);
        Play.tap("LevelManager", "steering");
        Text stops = obj("points").GetComponent<Text>();
        for (int p = 1; p <= points; p++)
        {
            // With 3 stops, the counter reads 4/4, 3/4 and 2/4 before each pickup and 1/4 after
            // the last one.
            Assert.Equal((points + 2 - p) + "/" + (points + 1), stops.text);
            Assert.Equal(0, pref("level" + level + " is completed"));
            collect(level, p);
            Assert.False(on("level" + level + "p" + p));
            // For the last stop both sides are false whatever follows, so only the earlier stops
            // must have shown their successor.
            Assert.Equal(p < points, p < points && on("level" + level + "p" + (p + 1)));
        }
        Assert.Equal("1/" + (points + 1), stops.text);
        Assert.Equal(1, pref("level" + level + " is completed"));
        // Level 8 has no next level to unlock.
        if (level < 8) Assert.Equal(1, pref("level" + (level + 1) + " unlock"));
        Assert.True(on("lastpoint"));
        Play.enter("lastpoint");
        Assert.True(on("completedialogs"));
        Assert.False(on("lastpoint"));
        // Time is expected to stop only after a delay, so 1.1 s passes before timeScale is
        // checked.
        Play.wait(1.1f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TimeUpOffersTheVideoThatGivesThirtySeconds()
    {
        toLevel(1);
        Play.tap("LevelManager", "steering");
        // Level 1's 130 s plus one more runs the clock out, and 3 s later the video offer is
        // expected.
        Play.wait(131);
        Assert.True(on("timeupimg"));
        Assert.False(on("timer"));
        Play.wait(3);
        Assert.True(on("watchvideo"));
        Assert.False(on("gamecontrolls"));
        // With the stub's default Finished result the video grants 30 s, so after 10 s the HUD
        // shows 30-10=20.
        Play.tap("LevelManager", "extratime");
        Assert.False(on("watchvideo"));
        Assert.True(on("timer"));
        Assert.True(on("gamecontrolls"));
        Play.wait(10);
        Assert.Equal("20", obj("time").GetComponent<Text>().text);
        Play.tap("LevelManager", "gamefailed");
        // Once extra time has been granted, gamefailed is expected to leave the failed dialog
        // hidden.
        Assert.False(on("faileddialogs"));
    }

    [Fact]
    public void AVideoNotWatchedToTheEndGivesNoTime()
    {
        toLevel(1);
        Play.tap("LevelManager", "steering");
        Play.wait(135);
        // The stub will report the next video as skipped, so no time should be granted and a toast
        // should be logged.
        UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Skipped;
        Play.tap("LevelManager", "extratime");
        Assert.True(logged("toast: Video not found"));
        Assert.True(on("watchvideo"));
        Assert.True(script<LevelManager>().timeLeft < 0);
    }

    [Fact]
    public void GameFailedShowsTheFailedDialogAndStopsTime()
    {
        toLevel(1);
        Play.tap("LevelManager", "steering");
        Play.wait(135);
        Play.tap("LevelManager", "gamefailed");
        Assert.False(on("watchvideo"));
        Assert.True(on("faileddialogs"));
        Assert.False(on("rcccanvas"));
        Play.wait(1.1f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        toLevel(2);
        Play.tap("LevelManager", "accelero");
        // Pausing shows the dialog, mutes the sound and turns steering off at once, while
        // timeScale reaches 0 only after a short wait.
        Play.key(KeyCode.Escape);
        Assert.True(on("pausedialogs"));
        Assert.False(on("rcccanvas"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(script<RCCCarControllerV2>().steeringWheelControl);
        Play.wait(0.1f);
        Assert.Equal(0f, Time.timeScale);
        Play.key(KeyCode.Escape);
        Assert.False(on("pausedialogs"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(script<RCCCarControllerV2>().steeringWheelControl);
    }

    [Fact]
    public void NoPauseOverAFinishedLevel()
    {
        toLevel(1);
        Play.tap("LevelManager", "steering");
        collect(1, 1);
        Play.enter("lastpoint");
        // After the last point is entered the level counts as finished, so Escape must neither
        // pause nor mute it.
        Play.key(KeyCode.Escape);
        Assert.False(on("pausedialogs"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void DialogButtonsLoadTheirScenes()
    {
        toLevel(1);
        LevelManager first = script<LevelManager>();
        Assert.Same(script<missioncomplete>(), missioncomplete.Instance);
        // Before level 1 is marked completed, nextlevel reloads gameplay. restart also reloads it,
        // with a new LevelManager.
        Play.tap("missioncomplete", "nextlevel");
        Assert.Equal("gameplay", Application.loadedLevelName);
        Play.tap("missioncomplete", "restart");
        Assert.Equal("gameplay", Application.loadedLevelName);
        Assert.NotSame(first, script<LevelManager>());
        PlayerPrefs.SetInt("level1 is completed", 1);
        // Once level 1 is marked completed, nextlevel leads to levelselection instead.
        Play.tap("missioncomplete", "nextlevel");
        Assert.Equal("levelselection", Application.loadedLevelName);
        // The level number is passed as a string, and Play.tap converts it to the method's
        // parameter type with Convert.ChangeType.
        Play.tap("levelselection", "levelselect", "1");
        Play.tap("movetowards", "playbtn");
        Play.tap("missioncomplete", "Mainmenu");
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }
}
