/*
 * Checks AdsManager against the ad stubs by reading the lines written to Host.log and the values
 * kept in Host.prefs. The tests cover one manager surviving scene changes, each network's set-up
 * and show calls, where native ads are placed, and how AdMob and AppLovin rewards are handled.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Game;

public class AdsTests
{
    readonly AdsManager ads;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh run and the AdsManager
    /// that run creates.
    /// </summary>
    public AdsTests()
    {
        Play.start();
        ads = AdsManager.Instance;
    }

    [Fact]
    public void AdsManagerIsKeptAcrossScenesOnce()
    {
        // Leaving Mainmenu and coming back must keep the same AdsManager and must not add a second
        // object named AdsManager.
        Play.tap("MainMenuScript", "playbtn");
        Application.LoadLevel("Mainmenu");
        Play.wait(0.1f);
        Assert.Same(ads, AdsManager.Instance);
        Assert.Single(Host.objects, o => o.name == "AdsManager");
    }

    [Fact]
    public void EachNetworkRunsItsCalls()
    {
        // Each network is set up, shown and checked by a line it logs. The Unity Ads stub always
        // reports a video as ready.
        ads.InitUnityadd("unity-id");
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        ads.ShowUnityADS();
        Assert.True(logged("Unity Ads video shown"));
        ads.initAdmobInterstitial("admob-id");
        ads.ShowInterstitail();
        Assert.True(logged("AdMob interstitial shown: admob-id"));
        ads.InitAppLovin("sdk-key");
        ads.LoadAppLovin();
        ads.ShowAppLovin();
        Assert.True(logged("AppLovin interstitial shown"));
        ads.InitHeyzap("heyzap-id");
        ads.heyzapShow();
        Assert.True(logged("Heyzap interstitial shown"));
        ads.initAdcolonyAds("zone", "app");
        // The user id at the end is the one AdsManager puts in AppOptions, and the stub logs it
        // after the zone list.
        Assert.True(logged("AdColony configured: app zones zone for foo"));
        ads.showBanner();
        ads.hideBanner();
        // Showing and hiding the banner before any banner was set up must log nothing for it.
        Assert.DoesNotContain(Host.log, l => l.StartsWith("AdMob banner"));
    }

    [Fact]
    public void NativeAdsSitInTheCornerTheirSizeLeaves()
    {
        ads.initSmallNativeAd("small-id", 300, 250, AdPosition.BottomRight);
        ads.initMediumNativeAd("medium-id", 320, 100, AdPosition.TopRight);
        ads.initLargeNativeAd("large-id", 400, 300, AdPosition.Top);
        ads.loadNativeAd("small");
        ads.loadNativeAd("medium");
        ads.loadNativeAd("large");
        // On the stub's 1280x720 screen, BottomRight at 300x250 gives 1280-300=980 and
        // 720-250=470, and TopRight at 320 wide gives 960,0. Top is logged by its name rather than
        // by coordinates.
        Assert.True(logged("AdMob native ad small-id 300x250 at 980,470"));
        Assert.True(logged("AdMob native ad medium-id 320x100 at 960,0"));
        Assert.True(logged("AdMob native ad large-id 400x300 at Top"));
        Assert.True(logged("AdMob native ad loaded: small-id"));
        // Only the small ad is expected to be logged as hidden after the three loads.
        Assert.True(logged("AdMob native ad hidden: small-id"));
    }

    [Fact]
    public void NativeAdIgnoresAnEmptyIdAndIsMadeOnce()
    {
        ads.initSmallNativeAd("small-id", 300, 250, AdPosition.BottomRight);
        // The empty id is ignored. A second load logs "loaded" again but does not create the ad
        // twice.
        ads.initSmallNativeAd("", 10, 10, AdPosition.Top);
        ads.loadNativeAd("small");
        ads.loadNativeAd("small");
        Assert.Single(Host.log, l => l.StartsWith("AdMob native ad small-id"));
        Assert.Equal(2, Host.log.FindAll(l => l == "AdMob native ad loaded: small-id").Count);
    }

    [Fact]
    public void AdMobRewardIsStoredAndAClosedVideoAsksForAnother()
    {
        ads.RequestRewardBasedVideo("video-id");
        ads.HandleRewardBasedVideoRewarded(null, new Reward { Type = "coins", Amount = 5 });
        // The reward is stored as the string "true" under "GetReward", not as an int.
        Assert.Equal("true", Host.prefs["GetReward"]);
        Host.log.Clear();
        ads.HandleRewardBasedVideoClosed(null, null);
        Assert.True(logged("AdMob rewarded video loaded: video-id"));
        // Closing the video must request a new one, and the loaded handler must run exactly once
        // for it.
        Assert.Single(Host.log, l => l == "HandleRewardBasedVideoLoaded event received.");
    }

    [Fact]
    public void AppLovinHiddenRewardedLoadsTheNextVideo()
    {
        ads.InitAppLovin("sdk-key");
        ads.LoadApLovinRewardedVideo();
        Assert.True(logged("LOADED REWARDED"));
        Host.log.Clear();
        ads.ShowApLovinRewardedVideo();
        Assert.True(logged("AppLovin rewarded video shown"));
        Assert.True(logged("HIDDEN REWARDED"));
        // The next video's load is expected two log entries before the hide event.
        Assert.Equal(Host.log.IndexOf("HIDDEN REWARDED") - 2, Host.log.IndexOf("unity applovin: LOADEDREWARDED"));
    }
}
