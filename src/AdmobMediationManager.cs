/*
 * Wraps the Google Mobile Ads SDK in one persistent MonoBehaviour that handles an interstitial, a
 * rewarded video, a top smart banner and a custom-sized banner. initilaizeAds must run once, after
 * the consent decision, before anything else works. It decides whether the configured day delay
 * has passed, starts the SDK, forwards consent to the mediation adapters, creates and preloads the
 * interstitial and rewarded ads, and subscribes the event handlers. A banner request made before
 * that call is remembered and replayed once initialization ends. The close handlers reload the
 * next ad, and the rewarded handler passes the reward to the listener given at show time.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using System.Globalization;


	public class AdmobMediationManager : MonoBehaviour {
		
		/// <summary>
		/// Both dates are parsed from a date-only string, so they hold midnight and their
		/// difference counts whole days.
		/// </summary>
		private DateTime AppLaunchDate;
		private DateTime CurrentDate;
		
		/// <summary>
		/// Whole days after the first recorded launch before interstitials may show; 0 allows them
		/// from the first launch.
		/// </summary>
		public int adDelayInDays;
		public string AppID;
		public string BannerID;
		public string BigBannerID;
		public string InterestitialID;
		public string RewardedID;
		/// <summary>
		/// Rotation counter for showInterstitialAd, cycling 1, 2, 3. It is static, so it is shared
		/// across scene loads and instances.
		/// </summary>
		static int AdCount = 1;
		
		private InterstitialAd interstitial;
		private RewardBasedVideoAd rewardBasedVideo;
		/// <summary>
		/// Listener from the most recent showRewardedAd call; HandleRewardBasedVideoRewarded
		/// notifies it.
		/// </summary>
		private RewardedVideoListenrer RewardedcallbackObj;
		private BannerView bannerView;
		private BannerView bigBannerView;

	private bool is_initialized = false;
	/// <summary>
	/// Set when showBanner runs before initialization; initilaizeAds clears it and calls showBanner
	/// again.
	/// </summary>
	private bool banner_is_called_before_init = false;
	/// <summary>
	/// Gates only interstitials. Banners and rewarded videos ignore the day delay.
	/// </summary>
	private bool canAdBeShown = false;

	private AdRequest inter_request;
	private AdRequest rewarded_request;
	private AdRequest banner_request;
	private AdRequest bigBannerView_request;

	private static AdmobMediationManager _instance;

	/// <summary>
	/// Stays true until initilaizeAds stores the real decision. Every request built afterwards adds
	/// the npa=1 extra when this is false.
	/// </summary>
	bool m_consent = true;
	
	static void log(string msg)
	{
		UnityEngine.Debug.Log("AdmobMediationManager::"+ msg);
	}
	
	/// <summary>
	/// Lazily finds a manager in the scene when none is stored yet, and keeps it across scene
	/// loads. Returns null if the scene has none, so callers can throw on the dereference.
	/// </summary>
	public static AdmobMediationManager Instance
	{
		// here we use a C# property instead like getInstance() in java
		// this is what other objects actually call, e.g.
		// X.Instance.DoThis ();
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<AdmobMediationManager>();
				if(_instance && _instance.gameObject)
				{
					DontDestroyOnLoad(_instance.gameObject);
				}
			}
			return _instance;
		}
	}


	/// <summary>
	/// Keeps the first instance as the singleton. The this != _instance check matters because the
	/// Instance getter may already have stored this very object before its Awake ran; in that case
	/// it must not destroy itself.
	/// </summary>
	private void Awake () {
		
		if(AppID.Length < 5)
		{
			log("Ad IDs are not Configured, please configure them in prefab.");
		}

		if (_instance == null) {
			
			//If I am the first instance, make me the Singleton
			_instance = this;
			DontDestroyOnLoad (gameObject);
			
		} else {
			//If a Singleton already exists and you find
			//another reference in scene, destroy it!
			if (this != _instance) {
				Destroy (this.gameObject);
			}
		}
	}

	/// <summary>
	/// Needs interstitial to exist, so it is only valid after initilaizeAds. It builds a fresh
	/// request on each call so the current consent setting is applied.
	/// </summary>
	void loadInterestitialRequest()
	{
		if (!m_consent) {

			inter_request = new AdRequest.Builder ().AddExtra ("npa", "1").Build ();

		} else {

			inter_request = new AdRequest.Builder().Build();
		}

		interstitial.LoadAd (inter_request);
		log ("Requesting Interetitial Ad");
	}

	void loadRewardedRequest()
	{
		if (!m_consent) {

			rewarded_request = new AdRequest.Builder ().AddExtra ("npa", "1").Build ();
		}
		else {

			rewarded_request = new AdRequest.Builder().Build();
		}

		// The rewarded object is the SDK's shared instance, so the ad unit ID is passed with every
		// load instead of at construction.
		rewardBasedVideo.LoadAd(rewarded_request, RewardedID);
		log ("Requesting Rewarded Ad");
	}


	// Use this for initialization
	public void initilaizeAds (bool consent) {

		// Makes the method run once per session. Later calls are ignored, including their consent
		// argument.
		if (!is_initialized) {

			// The first launch date is stored once as Gregorian MM/dd/yyyy, whatever the device
			// culture, and parsed back with en-US, so the day count does not depend on it.
			if (PlayerPrefs.GetString ("AppLaunchdate", string.Empty).Equals (string.Empty)) {

				PlayerPrefs.SetString ("AppLaunchdate", DateTime.Now.ToString ("MM/dd/yyyy", CultureInfo.InvariantCulture));
				AppLaunchDate = DateTime.Parse (DateTime.Now.ToString ("MM/dd/yyyy", CultureInfo.InvariantCulture), new CultureInfo ("en-US", true));

			} else {

				AppLaunchDate = DateTime.Parse (PlayerPrefs.GetString ("AppLaunchdate", string.Empty), new CultureInfo ("en-US", true));
			}

			CurrentDate = DateTime.Parse (DateTime.Now.ToString ("MM/dd/yyyy", CultureInfo.InvariantCulture), new CultureInfo ("en-US", true));
			// Example: a first launch stored three days ago gives 3.0, so adDelayInDays 3 enables
			// interstitials and 4 does not.
			double days = (CurrentDate - AppLaunchDate).TotalDays;


			// The == 0 test also enables ads when days is negative, which happens if the device
			// clock is now earlier than the stored date.
			if (days >= adDelayInDays || adDelayInDays == 0) {

				canAdBeShown = true;
				log ("Ads can be shown because the differece is " + days);
			} else {

				canAdBeShown = false;
				log ("Ads can NOT be shown because the differece is " + days);
			}

			// Set before any request is built below, so the first interstitial and rewarded loads
			// already carry the right consent extra.
			m_consent = consent;

	

			#region Admob ADs

			// Initialize the Google Mobile Ads SDK.
			MobileAds.Initialize (AppID);

			// A failure in the adapter consent calls is only logged, and initialization continues.
			try{

				GoogleMobileAds.Api.Mediation.UnityAds.UnityAds.SetGDPRConsentMetaData (m_consent);
				GoogleMobileAds.Api.Mediation.IronSource.IronSource.SetConsent (m_consent);

			}catch(Exception e){

				log ("Error while Setting Network Consent: " + e.ToString ());
			}

			// Initialize an InterstitialAd.
			interstitial = new InterstitialAd(InterestitialID);

			// Initiate Interstitial Request.
			loadInterestitialRequest ();
	
			// Register for ad events.
			interstitial.OnAdLoaded += HandleInterstitialOnAdLoaded;
			interstitial.OnAdFailedToLoad += HandleInterstitialOnAdFailedToLoad;
			interstitial.OnAdOpening += HandleInterstitialOnAdOpened;
			interstitial.OnAdClosed += HandleInterstitialOnAdClosed;
	

			// Get singleton reward based video ad reference.
			rewardBasedVideo = RewardBasedVideoAd.Instance;

			loadRewardedRequest ();


			rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
			rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
			#endregion



		
			// Set before the deferred banner replay, because showBanner would otherwise only set
			// the flag again and return.
			is_initialized = true;

			if (banner_is_called_before_init) {
				
				banner_is_called_before_init = false;
				showBanner ();
			}

		
		}

	}

	/// <summary>
	/// Lowercase, so Unity does not call it as its OnApplicationQuit message; callers must invoke
	/// it explicitly. If initialization never ran, the fields are null and the resulting exception
	/// is swallowed by the catch.
	/// </summary>
	public void onApplicationQuit(){

		try{

			is_initialized = false;

			#region Admob Ads events

			interstitial.OnAdLoaded -= HandleInterstitialOnAdLoaded;
			interstitial.OnAdFailedToLoad -= HandleInterstitialOnAdFailedToLoad;
			interstitial.OnAdOpening -= HandleInterstitialOnAdOpened;
			interstitial.OnAdClosed -= HandleInterstitialOnAdClosed;

			rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
			rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
			rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
			#endregion

		}catch(Exception e){

		}
	}

	#region Admob Banner Call backs
	public void HandleOnBannerAdLoaded (object sender, EventArgs args)
	{
		log("HandleBannerAdLoaded event received");
	}
	
	public void HandleOnBannerAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		log("HandleBigBannerFailedToReceiveAd event received with message: "
		          + args.Message);
	}


	public void HandleOnBigBannerAdLoaded (object sender, EventArgs args)
	{
		log("HandleBigBannerAdLoaded event received");
	}
	
	public void HandleOnBigBannerAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		
		log("HandleBannerFailedToReceiveAd event received with message: "
		          + args.Message);
	}

	#endregion

	#region Exposed methods for Showing Banner Ad

	/// <summary>
	/// Each call replaces the current banner. The old view is unsubscribed and destroyed first, so
	/// only one top banner and one set of handlers exist at a time. Calls made before
	/// initialization are deferred, and several of them still produce a single banner.
	/// </summary>
	public void showBanner(){
		
		if (!is_initialized) {
			
			banner_is_called_before_init = true;
			return;
		}
		
		
		if (bannerView != null) {
			
			
			bannerView.OnAdLoaded -= HandleOnBannerAdLoaded;
			bannerView.OnAdFailedToLoad -= HandleOnBannerAdFailedToLoad;
			bannerView.Destroy ();
		}
		
		
		
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView (BannerID, AdSize.SmartBanner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.OnAdLoaded += HandleOnBannerAdLoaded;
		bannerView.OnAdFailedToLoad += HandleOnBannerAdFailedToLoad;
		
		// Load a banner ad.

		
		if (!m_consent) {
			
			banner_request = new AdRequest.Builder ().AddExtra ("npa", "1").Build ();
			
		} else {
			
			banner_request = new AdRequest.Builder().Build();
		}

		bannerView.LoadAd(banner_request);
	}



	/// <summary>
	/// Unlike showBanner, a call made before initialization is dropped, not deferred. Its sizes and
	/// positions come from AdsUtility.showBigBanner.
	/// </summary>
	public void ShowLargeBanner(int width, int height, int posX, int posY){


		if (!is_initialized) {
			
			return;
		}
		
		
		if (bigBannerView != null) {
			bigBannerView.OnAdLoaded -= HandleOnBigBannerAdLoaded;
			bigBannerView.OnAdFailedToLoad -= HandleOnBigBannerAdFailedToLoad;
			bigBannerView.Destroy ();
		}

		AdSize adSize = new AdSize (width, height);


		// Create a banner of the given size at the given position.
		bigBannerView = new BannerView (BigBannerID, adSize, posX, posY);
		
		// Register for ad events.
		bigBannerView.OnAdLoaded += HandleOnBigBannerAdLoaded;
		bigBannerView.OnAdFailedToLoad += HandleOnBigBannerAdFailedToLoad;
		
		// Load a banner ad.


		if (!m_consent) {
			
			bigBannerView_request = new AdRequest.Builder ().AddExtra ("npa", "1").Build ();
			
		} else {
			
			bigBannerView_request = new AdRequest.Builder().Build();
		}
		
		bigBannerView.LoadAd(bigBannerView_request);
	}


	/// <summary>
	/// Hides and destroys the view. A later showBanner call builds a new one.
	/// </summary>
	public void hideBanner(){
		
		if (bannerView != null) {
			bannerView.OnAdLoaded -= HandleOnBannerAdLoaded;
			bannerView.OnAdFailedToLoad -= HandleOnBannerAdFailedToLoad;
			
			bannerView.Hide ();
			bannerView.Destroy ();
		}
		
	}

	public void hideBigBanner(){
		
		if (bigBannerView != null) {
			bigBannerView.OnAdLoaded -=  HandleOnBigBannerAdLoaded;
			bigBannerView.OnAdFailedToLoad -=  HandleOnBigBannerAdFailedToLoad;
			
			bigBannerView.Hide ();
			bigBannerView.Destroy ();
		}
		
	}
	#endregion


	#region Exposed methods for showing Interestitial

	/// <summary>
	/// Exit ads, and any call where gpApplovinID is null, go straight to the AdMob interstitial.
	/// When that ID is "-1", calls rotate on AdCount: 1→2 and 2→3 try AdMob, and 3→1 shows
	/// ConsoliAds. Example: the third non-exit call in a row goes to ConsoliAds. If AdMob is not
	/// ready on a rotated call, ConsoliAds fills in and a reload starts.
	/// </summary>
	public void showInterstitialAd(bool isExitAd){

		// Checks both initialization and the day delay computed in initilaizeAds.
		if (!is_initialized || !canAdBeShown) {

			log ("Cant Show Ads. SDK not Initialized or Ads are set to Show After some Days.");
			return;
		}

		if (ConsoliAds.Instance.adIDList.gpApplovinID != null && !isExitAd) {

			if (ConsoliAds.Instance.adIDList.gpApplovinID.Equals ("-1")) {

				if (AdCount == 3) {

					AdCount = 1;
					ConsoliAds.Instance.ShowInterstitial (0);
				} else if (AdCount == 1 || AdCount == 2) {

					AdCount += 1;

					if (interstitial.IsLoaded ()) {


						interstitial.Show ();

					} else {
						log ("Interestitial Ad is not Loaded.");

						ConsoliAds.Instance.ShowInterstitial (0);
						loadInterestitialRequest ();
					}

				}

			} else if (interstitial.IsLoaded ()) {


				interstitial.Show ();

			} else {
				log ("Interestitial Ad is not Loaded.");
				loadInterestitialRequest ();
			}

		} else {

		
			if (interstitial.IsLoaded ()) {
	
	
				interstitial.Show ();
	
			} else {
				log ("Interestitial Ad is not Loaded.");
				loadInterestitialRequest ();
			}

		}
	}

	/// <summary>
	/// Returns true only when the video is actually shown. A null callingScript keeps the previous
	/// listener. A MonoBehaviour that does not implement RewardedVideoListenrer becomes null
	/// through the as cast, so no reward is delivered. When nothing is loaded, a load starts and
	/// false is returned.
	/// </summary>
	public bool showRewardedAd(MonoBehaviour callingScript){

		if (!is_initialized) {
			
			return false;
		}

		if (rewardBasedVideo.IsLoaded()) {

			if (callingScript != null) {
					
				RewardedcallbackObj = callingScript as RewardedVideoListenrer;
			}

			rewardBasedVideo.Show();


			return true;

		} else {
			log ("Cant Show Rewarded Video, Ad not Loaded Yet.");
			loadRewardedRequest ();
			return false;
		}
	}

	#endregion



	#region Interstitial callbacks from Admob

	public void HandleInterstitialOnAdLoaded(object sender, EventArgs args)
	{
		log("HandleAdLoaded event received");
	}
	
	public void HandleInterstitialOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		log("HandleFailedToReceiveAd event received with message: "
		          + args.Message);
	}
	
	public void HandleInterstitialOnAdOpened(object sender, EventArgs args)
	{
		log("HandleAdOpened event received");
	}
	
	public void HandleInterstitialOnAdClosed(object sender, EventArgs args)
	{

		log("HandleAdClosed event received");
		// Reloads right after closing, so the next showInterstitialAd usually finds an ad ready.
		loadInterestitialRequest ();
	}


	#endregion


	#region RewardedAds callback from Admob
	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		log("HandleRewardBasedVideoLoaded event received");
	}
	
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		log(
		    "HandleRewardBasedVideoFailedToLoad event received with message: "
			+ args.Message);
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		
		log("HandleRewardBasedVideoClosed event received");
		// Same preload pattern as interstitials; the rewarded object must be reloaded after each
		// show.
		loadRewardedRequest ();
	}
	
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		log("Rewarded Video Complete User Shall be rewarded");

		if (RewardedcallbackObj != null) {

			// Goes to the listener captured in showRewardedAd, not necessarily the current scene's
			// script.
			RewardedcallbackObj.RewardedVideoComplete ();

		} else {
			log ("Call Back Object is Null, Cant Reward Users. Needs a Fix in Code.");
		}
	}

	#endregion

}
