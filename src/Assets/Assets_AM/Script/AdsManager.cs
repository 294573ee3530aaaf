/*
 * Keeps one AdsManager alive across scenes and wraps several ad SDKs: Google Mobile Ads
 * (interstitial, rewarded video and native express views), AdColony, AppLovin, Unity Ads and
 * Heyzap. The init methods store IDs, sizes and positions in fields, and the load and show methods
 * later read them, so each init call must come before its matching load or show. Most show methods
 * check that an ad is ready, show it, and then request the next one so another is pending for the
 * next call. Rewards from Unity Ads change LevelManager's timer, while AdMob rewards are stored as
 * a PlayerPrefs flag.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
/// <summary>
/// Handles the loading and showing of all advertisements used in the Game.
/// Usually a Singleton to persist between Scenes
/// </summary>
public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// Filled from the SDK's shared RewardBasedVideoAd.Instance by RequestRewardBasedVideo; the
	/// close handler reuses it to reload.
	/// </summary>
	private RewardBasedVideoAd rewardBasedVideo;
	public static AdsManager Instance { get { return _instance; } }
	/// <summary>
	/// The first AdsManager to wake up; Awake destroys any later copies.
	/// </summary>
	private static AdsManager _instance;
	private InterstitialAd interstitial;
	private BannerView bannerView;
	private AdColony.InterstitialAd _ad;
	/// <summary>
	/// One view per size, built only on the first loadNativeAd call for that size and null until
	/// then.
	/// </summary>
	private NativeExpressAdView nativeExpressAdView;
	private NativeExpressAdView nativeExpressAdViewMedium;
	private NativeExpressAdView nativeExpressAdViewLarge;
	public static bool BannerAtLeft;
	private string adcolonyZoneID;
	private string rewardedVideoID;
	private string nativeAdID;
	/// <summary>
	/// These numbers serve both as the ad size and as the offset subtracted from Screen.width and
	/// Screen.height for right-edge positions.
	/// </summary>
	private int Nativeheight;
	private int Nativewidth;

	private string MediumNativeAdID;
	private int mediumNativeheight;
	private int mediumNativewidth;

	private string largeNativeAdID;
	private int largeNativeheight;
	private int largeNativewidth;
	/// <summary>
	/// BottomRight and TopRight are turned into explicit coordinates by loadNativeAd; every other
	/// value goes to the SDK unchanged.
	/// </summary>
	AdPosition smallADPos;
	AdPosition mediumAdPos;
	AdPosition largeAdPos;


	/// <summary>
	/// Stays true until the matching view is first built, so later loads reuse the same view.
	/// </summary>
	bool smallAdOnce = true;
	bool mediumAdOnce = true;
	bool largeAdOnce = true;
	void Awake ()
	{	
		// DontDestroyOnLoad carries the first instance across scene loads; a copy placed in a
		// later scene destroys its whole GameObject, so only one instance handles ads.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);

		} else if (this != _instance) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// To initialize the sdk/service providers.
	/// </summary>
	/// <param name="zoneID">Zone I.</param>
	/// <param name="AppID">App I.</param>

	public void initAdcolonyAds (string zoneID, string AppID)
	{
		AdColony.AppOptions appOptions = new AdColony.AppOptions ();   
		appOptions.UserId = "foo";   
		appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;   

		// Configure takes a list of zones, so the single zone is wrapped in a one-element array.
		string[] allzones = { zoneID }; 

		adcolonyZoneID = zoneID;

		AdColony.Ads.Configure (AppID, appOptions, allzones);
	}
	private void RegisterForAdsCallbacks ()
	{

	}
	void RequestAdcolonyAd ()
	{
	}
	public void showAdcolonyAD ()
	{
	}

	/// <summary>
	/// To initialize admob Banner.
	/// </summary>
	/// <param name="admobID">AdmobID</param>
	public void initAdmobBanner (string admobID)
	{
	}


	public void InitAppLovin (string sdk_key)
	{
		// The SDK key must be set before InitializeSdk. The listener is registered by this
		// GameObject's name string, not by reference.
		AppLovin.SetSdkKey (sdk_key);
		AppLovin.InitializeSdk ();
		AppLovin.SetUnityAdListener (this.gameObject.name);
	}

	public void showHeyzapUnity ()
	{
	}

	public void showUnityHeyzap ()
	{
	}

	public void showUnityHeyzapApplovin ()
	{
	}

	public void showUnityApplovinAdmob ()
	{
	}

	public void showUnityApplovinHeyzap ()
	{
	}

	public void showHeyzapUnityApplovin ()
	{
	}

	public void showUnityApplovin ()
	{
	}

	public void showHeyzapApplovin ()
	{
	}

	#region	reward based video ads

	/// <summary>
	/// Stores the ID so HandleRewardBasedVideoClosed can reload with it. Each call adds every
	/// handler to the shared instance again, so after two calls each event runs each handler twice.
	/// </summary>
	public  void RequestRewardBasedVideo (string rewardedID)
	{
		rewardedVideoID = rewardedID;
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		rewardBasedVideo.LoadAd (createAdRequest (), rewardedID);
	}

	/// <summary>
	/// Builds an empty request with no targeting. It is used for the first rewarded load and for
	/// each reload.
	/// </summary>
	private AdRequest createAdRequest ()
	{

		return new AdRequest.Builder ().Build ();

	}
	public  void ShowRewardBasedVideo ()
	{
	}
	#endregion

	#region Admob native ad handling methods

	public void initSmallNativeAd (string nativeID, int width, int height, AdPosition smallNativePos)
	{
		// An empty or null ID leaves the earlier settings for this size unchanged, so loadNativeAd
		// will use whatever was stored before, or nulls if nothing was.
		if (nativeID != string.Empty && nativeID != null) {

			nativeAdID = nativeID;
			Nativeheight = height;
			Nativewidth = width;

			smallADPos = smallNativePos;
		}



	}




	public void initMediumNativeAd (string nativeID, int width, int height, AdPosition NativeAdPosition)
	{
		if (nativeID != string.Empty && nativeID != null) {
			MediumNativeAdID = nativeID;
			mediumNativeheight = height;
			mediumNativewidth = width;

			mediumAdPos = NativeAdPosition;
		}

	}



	public void initLargeNativeAd (string nativeID, int width, int height, AdPosition largeNativePos)
	{
		if (nativeID != string.Empty && nativeID != null) {
			largeNativeAdID = nativeID;
			largeNativeheight = height;
			largeNativewidth = width;
			largeAdPos = largeNativePos;
		}

	}


	public void OnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("Ad failed to load: " + args.Message);
	}

	public void OnAdClosed (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("Ad closed: ");
	}


	/// <summary>
	/// Matching is by case-sensitive substring, checked in the order small, medium, large, so
	/// "Small" matches nothing and does nothing. Each matching call sends a fresh request and hides
	/// the view, so the ad loads unseen.
	/// </summary>
	public void loadNativeAd (string name)
	{
		if (name.Contains ("small")) {
			if (smallAdOnce) {
				// Example: on a 1080x1920 screen with a 320x150 ad, BottomRight gives x=760,
				// y=1770, which puts the ad flush in the bottom-right corner; TopRight gives (760,
				// 0).
				if (smallADPos == AdPosition.BottomRight) {
					this.nativeExpressAdView = new NativeExpressAdView (nativeAdID, new AdSize (Nativewidth, Nativeheight), Screen.width - Nativewidth, Screen.height - Nativeheight);
				} else if (smallADPos == AdPosition.TopRight) {
					this.nativeExpressAdView = new NativeExpressAdView (nativeAdID, new AdSize (Nativewidth, Nativeheight), Screen.width - Nativewidth, 0);
				} else {
					this.nativeExpressAdView = new NativeExpressAdView (nativeAdID, new AdSize (Nativewidth, Nativeheight), smallADPos);
				}
			}

			// The flag is cleared after the branch, so every later "small" call skips construction
			// and only reloads the existing view.
			smallAdOnce = false;
			this.nativeExpressAdView.LoadAd (new AdRequest.Builder ().Build ());
			this.nativeExpressAdView.Hide ();
		} else if (name.Contains ("medium")) {
			if (mediumAdOnce) {
				if (mediumAdPos == AdPosition.BottomRight) {
					this.nativeExpressAdViewMedium = new NativeExpressAdView (MediumNativeAdID, new AdSize (mediumNativewidth, mediumNativeheight), Screen.width - mediumNativewidth, Screen.height - mediumNativeheight);
				} else if (mediumAdPos == AdPosition.TopRight) {
					this.nativeExpressAdViewMedium = new NativeExpressAdView (MediumNativeAdID, new AdSize (mediumNativewidth, mediumNativeheight), Screen.width - mediumNativewidth, 0);
				} else {
					this.nativeExpressAdViewMedium = new NativeExpressAdView (MediumNativeAdID, new AdSize (mediumNativewidth, mediumNativeheight), mediumAdPos);
				}

			}
			mediumAdOnce = false;
			this.nativeExpressAdViewMedium.LoadAd (new AdRequest.Builder ().Build ());
			this.nativeExpressAdViewMedium.Hide ();
		} else if (name.Contains ("large")) {
			if (largeAdOnce) {
				if (largeAdPos == AdPosition.BottomRight) {
					this.nativeExpressAdViewLarge = new NativeExpressAdView (largeNativeAdID, new AdSize (largeNativewidth, largeNativeheight), Screen.width - largeNativewidth, Screen.height - largeNativeheight);
				} else if (largeAdPos == AdPosition.TopRight) {
					this.nativeExpressAdViewLarge = new NativeExpressAdView (largeNativeAdID, new AdSize (largeNativewidth, largeNativeheight), Screen.width - largeNativewidth, 0);
				} else {
					this.nativeExpressAdViewLarge = new NativeExpressAdView (largeNativeAdID, new AdSize (largeNativewidth, largeNativeheight), largeAdPos);
				}

			}
			largeAdOnce = false;
			this.nativeExpressAdViewLarge.LoadAd (new AdRequest.Builder ().Build ());
			this.nativeExpressAdViewLarge.Hide ();
		}


	}

	public void showNativeAds (string name)
	{
	}

	public void hideSmallNativeAd ()
	{
	}

	public void hideMediumNativeAd ()
	{
	}

	public void hideLargeNativeAd ()
	{
	}

	#endregion

	/// <summary>
	/// To initialize the admob interstitial ad
	/// </summary>
	/// <param name="interstitialID">Interstitial I.</param>
	public void initAdmobInterstitial (string interstitialID)
	{
		// Must run before ShowInterstitail, which uses this object directly. Creating it also
		// starts the first load.
		interstitial = new InterstitialAd (interstitialID);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	/// <summary>
	/// Loads the next ad into the existing interstitial object rather than creating a new one.
	/// </summary>
	private void requestInterstitial ()
	{
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	/// <summary>
	/// To init unityad
	/// </summary>
	/// <param name="_unityid">Unityid.</param>
	public void InitUnityadd (string _unityid)
	{
		// The guard keeps Initialize from running again when this is called more than once.
		if (!UnityEngine.Advertisements.Advertisement.isInitialized) {
			UnityEngine.Advertisements.Advertisement.Initialize (_unityid);
		}
	}

	public void InitHeyzap (string heyzapAD)
	{
		// Fetches straight after Start so heyzapShow has an interstitial ready to show.
		Heyzap.HeyzapAds.Start (heyzapAD, 0);
		Heyzap.HZInterstitialAd.Fetch ();
	}

	/// <summary>
	/// To load app lovin.
	/// </summary>
	public void LoadAppLovin ()
	{
		AppLovin.PreloadInterstitial ();
	}

	public void LoadApLovinRewardedVideo ()
	{
		AppLovin.LoadRewardedInterstitial ();
	}

	/// <summary>
	/// Falls back to AppLovin's rewarded video whenever Unity Ads has nothing ready.
	/// </summary>
	public void showRewardedUnityApplovin ()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			ShowRewardedUnityADS ();
		} else {
			ShowApLovinRewardedVideo ();
		}
	}

	public void ShowApLovinRewardedVideo ()
	{
		// A load is requested whether or not a video was ready, so one is pending for the next
		// call.
		if (AppLovin.IsIncentInterstitialReady ()) {
			AppLovin.ShowRewardedInterstitial ();
			LoadApLovinRewardedVideo ();
		}
		LoadApLovinRewardedVideo ();
	}

	public void ShowUnityADS ()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();

		}
	}

	/// <summary>
	/// Only ShowResult.Finished grants the reward. Any other result shows a toast and grants
	/// nothing.
	/// </summary>
	public void ShowRewardedUnityADS ()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {

			UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
			//Callback method for when the ad finishes.
			options.resultCallback = result => {

				Debug.Log (result.ToString ());	
				if (result == UnityEngine.Advertisements.ShowResult.Finished) {                                         //When the video is shown and finished.
					Debug.Log ("Watched full Video . Result was :: " + result);                    
					// Sets the timer to 30 seconds rather than adding to it. The toast then shows
					// the value as it stands after rewardsuccess has run.
					LevelManager.Instance.timeLeft = 30.0f;
					LevelManager.Instance.rewardsuccess();
					ShowToast.showToastMessage("time increas = " + LevelManager.Instance.timeLeft);
				} else {
					Debug.Log ("No award given. Result was :: " + result);                                                          //When the video isn't fully watched.
					ShowToast.showToastMessage("Video not found");
				}
			};

			// Show with the options we set.
			UnityEngine.Advertisements.Advertisement.Show (null, options);

		} else {
			Debug.Log ("UnityAD Failed to Fetch"); 
		}
	}

	/// <summary>
	/// To show app lovin.
	/// </summary>
	public void ShowAppLovin ()
	{
		// If nothing is preloaded, nothing is shown, but LoadAppLovin still starts a preload.
		if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
			AppLovin.PreloadInterstitial ();
		}
		LoadAppLovin ();
	}

	/// <summary>
	/// To show admob interstial ad.
	/// </summary>
	public void ShowInterstitail ()
	{
		// When no ad has loaded, nothing is shown but a new load is still requested, so a later
		// call can succeed.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		requestInterstitial ();
	}

	public void showBanner ()
	{
		// Does nothing while bannerView is null.
		if (bannerView != null) {
			bannerView.Show ();
		}
	}

	public void hideBanner ()
	{
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	public void heyzapShow ()
	{
		// Fetches straight after showing, so the next call has an ad ready.
		Heyzap.HZInterstitialAd.Show ();
		Heyzap.HZInterstitialAd.Fetch ();
	}

	public void showTestSuite ()
	{
		Heyzap.HeyzapAds.ShowMediationTestSuite ();		
	}



	#region Heyzap and Applovin

	/// <summary>
	/// Events are matched by substring in the order shown, and only the first match runs. Fields
	/// are separated by '|'.
	/// </summary>
	private void onAppLovinEventReceived (string ev)
	{
		Debug.Log ("unity applovin: " + ev);
		if (ev.Contains ("REWARDAPPROVED")) {
			// Expects at least three fields. For example, "REWARDAPPROVED|2|Coins" gives amount
			// 2.0 and currency "Coins", and both are only logged.
			string[] parts = ev.Split ('|');
			double revardAmount = double.Parse (parts [1]);
			string revardCurrency = parts [2];
			Debug.Log ("REWARD APPROVED INFO");
			// Eg. "REWARDAPPROVED|2|Coins"
		} else if (ev.Contains ("LOADEDREWARDED")) {
			Debug.Log ("LOADED REWARDED");
			// Eg. "LOADEDREWARDED"
		} else if (ev.Contains ("LOADREWARDEDFAILED")) {
			Debug.Log ("LOAD REWARDED FAILED");
			// Eg. "LOADREWARDEDFAILED|-1"
		} else if (ev.Contains ("HIDDENREWARDED")) {
			// Loads the next rewarded video once the current one is hidden.
			LoadApLovinRewardedVideo ();
			Debug.Log ("HIDDEN REWARDED");
		}
	
	
	}


	#endregion
	#region RewardBased reward event --
	public void HandleRewardBasedVideoLoaded (object sender, EventArgs args)
	{
		Debug.Log ("HandleRewardBasedVideoLoaded event received.");
	}
	
	public void HandleRewardBasedVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log (
			"HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleRewardBasedVideoOpened (object sender, EventArgs args)
	{
		Debug.Log ("HandleRewardBasedVideoOpened event received");
	}
	
	public void HandleRewardBasedVideoStarted (object sender, EventArgs args)
	{
		Debug.Log ("HandleRewardBasedVideoStarted event received");
	}
	
	public void HandleRewardBasedVideoClosed (object sender, EventArgs args)
	{
		Debug.Log ("HandleRewardBasedVideoClosed event received");
		// Reloads with the ID stored by RequestRewardBasedVideo, so another video is ready after
		// each close.
		rewardBasedVideo.LoadAd (createAdRequest (), rewardedVideoID);
	}
	
	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		
		Debug.Log (
			"HandleRewardBasedVideoRewarded event received for " + amount.ToString () + " " + type);
		
		// The type and amount are only logged; this flag is the only thing stored. Save writes it
		// to disk at once rather than waiting for the application to quit.
		PlayerPrefs.SetString ("GetReward", "true");
		
		PlayerPrefs.Save ();
	}

	public void HandleRewardBasedVideoLeftApplication (object sender, EventArgs args)
	{
		Debug.Log ("HandleRewardBasedVideoLeftApplication event received");
	}
	#endregion

}
