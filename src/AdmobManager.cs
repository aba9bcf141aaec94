/*
 * Drives banner and interstitial ads through the AdmobAd plugin and tracks their state from
 * AdmobAdAgent events, as a single instance kept across scene loads. Init reads a saved disable
 * flag from PlayerPrefs and, when ads are on, sets the plugin up with platform unit IDs and
 * requests both ad kinds. Load calls set a loading flag so a second request is not sent while one
 * is out. Show calls either display a ready ad or record a pending wish that the matching receive
 * callback carries out. Failure callbacks retry at once while ads are enabled, and closing an
 * interstitial preloads the next one.
 */
using UnityEngine;

public class AdmobManager : MonoBehaviour {
	public AdmobAd.BannerAdType BannerAdType;
	public AdmobAd.AdLayout BannerAdPosition;
	public bool debug = false;

	/// <summary>
	/// Holds the first manager to awake; any later copy destroys its own GameObject.
	/// </summary>
	public static AdmobManager Instance = null;

	private static bool _instanceFound;

	bool _isInterstitialReady = false;
	public bool isInterstitialReady{ 
		get { return _isInterstitialReady;  }
		private set { _isInterstitialReady = value;  }
	}

	bool _isInterstitialLoading = false;
	public bool isInterstitialLoading{ 
		get { return _isInterstitialLoading;  }
		private set { _isInterstitialLoading = value;  }
	}

	bool _isInterstitialVisible = false;
	public bool isInterstitialVisible{ 
		get { return _isInterstitialVisible;  }
		private set { _isInterstitialVisible = value;  }
	}

	/// <summary>
	/// Pending wish to show: set by ShowInterstitial when nothing is ready and cleared by
	/// OnReceiveAdInterstitial after it shows the ad.
	/// </summary>
	bool _showIfInterstitialReady = false;
	public bool showIfInterstitialReady{ 
		get { return _showIfInterstitialReady;  }
		private set { _showIfInterstitialReady = value;  }
	}

	bool _isBannerReady = false;
	public bool isBannerReady{ 
		get { return _isBannerReady;  }
		private set { _isBannerReady = value;  }
	}

	bool _isBannerLoading = false;
	public bool isBannerLoading{ 
		get { return _isBannerLoading;  }
		private set { _isBannerLoading = value;  }
	}

	bool _isBannerVisible = false;
	public bool isBannerVisible{ 
		get { return _isBannerVisible;  }
		private set { _isBannerVisible = value;  }
	}

	bool _showIfBannerReady = false;
	public bool showIfBannerReady{ 
		get { return _showIfBannerReady;  }
		private set { _showIfBannerReady = value;  }
	}

	/// <summary>
	/// Kept as an int so it can be written to PlayerPrefs unchanged; only 1 counts as disabled, so
	/// any other stored value means ads are on.
	/// </summary>
	int _isAdvertsDisabled = 0;
	public bool isAdvertsDisabled{ 
		get { return _isAdvertsDisabled == 1;  }
		private set { _isAdvertsDisabled = (value ? 1 : 0);  }
	}

	//item IDs
	public string BannerIdAndroid = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
	public string InterstitialIdAndroid = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";

	public string BannerIdIOS = "";
	public string InterstitialIdIOS = "";

	public string BannerIdWP = "";
	public string InterstitialIdWP = "";

	void Awake() {
		// Static singleton property
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(this);
		} else {
			Destroy(gameObject);
			Debug.LogWarning("You have duplicate AdMob Managers in your scene!");
		}

		AdmobAdAgent.RetainGameObject(ref _instanceFound, this.gameObject);
		AdmobAd.Instance();
	}

	void OnEnable() {
		// All events in the plugin are wired into AdmobAdAgent.cs
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;

		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;

		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;

		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;
	}

	void OnDisable() {
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;

		AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;

		AdmobAdAgent.OnAdShown -= OnAdShown;
		AdmobAdAgent.OnAdHidden -= OnAdHidden;

		AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;
	}

	public void Init(bool showBanner = false, bool showInterstitial = false){
		// Disable ads code
		if (PlayerPrefs.HasKey("AdmobDisabled")) {
			_isAdvertsDisabled = PlayerPrefs.GetInt("AdmobDisabled");
		} else {
			// On first run the key is written as 0 so later launches find it.
			_isAdvertsDisabled = 0;
			PlayerPrefs.SetInt("AdmobDisabled", _isAdvertsDisabled);
		}

		if (!isAdvertsDisabled) {
			InitAdMob();
			LoadBanner(showBanner);
			LoadInterstitial(showInterstitial);
		}
	}

	public void InitAdMob(){
		// Any platform other than iPhone and WP8, the editor included, gets the Android unit IDs.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			AdmobAd.Instance().Init(BannerIdIOS, InterstitialIdIOS);
		} else if (Application.platform == RuntimePlatform.WP8Player) {
			AdmobAd.Instance().Init(BannerIdWP, InterstitialIdWP);
		} else {
			AdmobAd.Instance().Init(BannerIdAndroid, InterstitialIdAndroid);
		}
	}

	public void LoadInterstitial(bool showInterstitial = false){
		// Prevents a second request while one is pending or an unshown ad is waiting; the receive,
		// failure and present callbacks clear these flags.
		if(!isInterstitialLoading && !isInterstitialReady){
			AdmobAd.Instance().LoadInterstitialAd(isForChildDirectedTreatment: true);
			isInterstitialLoading = true;
		}

		// Right after a new request nothing is ready yet, so this normally only records the
		// pending wish.
		if(showInterstitial){
			ShowInterstitial();
		}
	}

	/// <summary>
	/// Returns false when nothing is ready and only records the wish to show; the ready callback
	/// shows the interstitial once it arrives.
	/// </summary>
	public bool ShowInterstitial(){
		if (isInterstitialReady){
			AdmobAd.Instance().ShowInterstitialAd();
			return true;
		}else{
			showIfInterstitialReady = true;
		}
		return false;
	}

	public void LoadBanner(bool showBanner = false){
		if(!isBannerLoading && !isBannerReady){
			// Android and WP8 place the banner by the layout enum; iPhone gets pixel coordinates
			// instead.
			if(Application.platform == RuntimePlatform.Android){
				AdmobAd.Instance().LoadBannerAd(BannerAdType, BannerAdPosition, isForChildDirectedTreatment: true);
			}else if(Application.platform == RuntimePlatform.IPhonePlayer){
				Vector2 AdSizeInPixels = AdmobAd.Instance().GetAdSizeInPixels(BannerAdType);

				// For example, a 1536 by 2048 screen and a 320 by 50 banner give yPos 1024 - 25 =
				// 999 and xPos 384 - 80 = 304.
				int yPos = (int)(Screen.height * 0.5f - AdSizeInPixels.y * 0.5f);
				int xPos = (int)(Screen.width * 0.25f - AdSizeInPixels.x * 0.25f);

				AdmobAd.Instance().LoadBannerAd(BannerAdType, yPos, xPos, isForChildDirectedTreatment: true);
			}else if(Application.platform == RuntimePlatform.WP8Player){
				AdmobAd.Instance().LoadBannerAd(BannerAdType, BannerAdPosition, isForChildDirectedTreatment: true);
			}

			// Set on every branch, including a platform that matched none of the branches above.
			isBannerLoading = true;
		}

		if(showBanner){
			ShowBanner();
		}
	}

	public void ShowBanner(){
		if (isBannerReady){
			AdmobAd.Instance().ShowBannerAd();
		}else{
			showIfBannerReady = true;
		}
	}

	public void HideBanner(){
		// Clearing the pending flag stops a banner that is still loading from appearing when it
		// arrives.
		isBannerVisible = false;
		showIfBannerReady = false;
		AdmobAd.Instance().HideBannerAd();
	}

	public void RefreshBanner(){
		AdmobAd.Instance().RefreshBannerAd();
	}

	/// <summary>
	/// Only the ready flag is cleared; a banner that has loaded is no longer loading, so LoadBanner
	/// requests a new one.
	/// </summary>
	public void DestroyBanner(){
		isBannerReady = false;
		AdmobAd.Instance().DestroyBannerAd();
	}

	public void DisableAllAds(){
		AdmobAd.Instance().DisableAd();
		isAdvertsDisabled = true;
		// Saved so that Init on the next launch skips initialising and loading.
		PlayerPrefs.SetInt("AdmobDisabled", _isAdvertsDisabled);
	}

	public void EnableAllAds(){
		AdmobAd.Instance().EnableAd();
		isAdvertsDisabled = false;
		PlayerPrefs.SetInt("AdmobDisabled", _isAdvertsDisabled);	
	}

	//================================================================================
	// System Events
	//--------------------------------------------------------------------------------

	void OnReceiveAd() {
		if (debug) {
			print (GetType ().ToString() + " - OnReceiveAd() Fired.");
		}

		// Ready is set before ShowBanner runs, so ShowBanner displays the ad instead of storing
		// the wish again.
		isBannerReady = true;
		isBannerLoading = false;

		if (showIfBannerReady) {
			ShowBanner ();
			showIfBannerReady = false;
		}
	}

	void OnFailedToReceiveAd(string error) {
		if (debug) {
			print (GetType ().ToString () + " - OnFailedToReceiveAd() Fired. Error: " + error);
		}
		// Loading must be cleared first or LoadBanner's guard would skip the retry; the pending
		// flag is passed on so the retried banner is still shown.
		isBannerLoading = false;
		if (!isAdvertsDisabled) {
			LoadBanner(showIfBannerReady);
		}
	}
	
	void OnAdShown() {
		if (debug) {
			print (GetType ().ToString () + " - OnAdShown() Fired.");
		}

		// Visibility follows the plugin's shown and hidden events; HideBanner also clears it
		// directly.
		isBannerVisible = true;
	}
	
	void OnAdHidden() {
		if (debug) {
			print (GetType ().ToString () + " - OnAdHidden() Fired.");
		}

		isBannerVisible = false;
	}

	void OnLeaveApplication() {
		if (debug) {
			print (GetType ().ToString () + " - OnLeaveApplication() Fired.");
		}
		// Records a banner click as an analytics event.
		GoogleAnalytics.Instance.LogEvent("AdMob Clicks", "Banner clicked", string.Empty, 0);  

	}

	//---

	void OnReceiveAdInterstitial() {
		if (debug) {
			print (GetType ().ToString () + " - OnReceiveAdInterstitial() Fired.");
		}
		isInterstitialReady = true;
		isInterstitialLoading = false;

		if (showIfInterstitialReady) {
			ShowInterstitial ();
			showIfInterstitialReady = false;
		}
	}
	
	/// <summary>
	/// Retries at once, as the banner does, for as long as ads are enabled.
	/// </summary>
	void OnFailedToReceiveAdInterstitial(string error) {
		if (debug) {
			print (GetType ().ToString () + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + error);
		}
		isInterstitialLoading = false;
		if (!isAdvertsDisabled) {
			LoadInterstitial(showIfInterstitialReady);
		}
	}
	
	void OnPresentScreenInterstitial() {
		if (debug) {
			print (GetType ().ToString() + " - OnPresentScreenInterstitial() Fired.");
		}
		// A presented interstitial is used up, so ready is cleared and the next LoadInterstitial
		// sends a new request.
		isInterstitialReady = false;
		isInterstitialVisible = true;
	}
	
	void OnDismissScreenInterstitial() {
		if (debug) {
			print (GetType().ToString () + " - OnDismissScreenInterstitial() Fired.");
		}
		isInterstitialVisible = false;
		// Preloads the next interstitial without showing it.
		LoadInterstitial();
	}

	void OnLeaveApplicationInterstitial() {
		if (debug) {
			print (GetType ().ToString () + " - OnLeaveApplicationInterstitial() Fired.");
		}
		GoogleAnalytics.Instance.LogEvent("AdMob Clicks", "Interstitial clicked", string.Empty, 0);  
	}
}
