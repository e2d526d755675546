/*
 * Static entry points used by game code. Each show call checks the persisted RemoveAds flag before
 * forwarding to AdmobMediationManager.Instance, while hide and rewarded calls skip that check. The
 * Android Java helper class supplies the exit dialog and the toast, and the remaining helpers open
 * the store page or a feedback mail.
 */
using UnityEngine;

public class AdsUtility {

	/// <summary>
	/// Java class reached through AndroidJavaClass; its static methods are only available on
	/// Android.
	/// </summary>
	static string fullClassName = "com.pelderix.consoligssutils.Utills";
	static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";

	/// <summary>
	/// Passes isExitAd true, so the interstitial bypasses the ConsoliAds rotation.
	/// </summary>
	public static void showExitAd(){
		AndroidJavaClass jc = new AndroidJavaClass (fullClassName);
		if (jc != null) {

			jc.CallStatic ("showExitDialog");
		}

		showAd (true);
	}

	/// <summary>
	/// The persisted flag makes areAdsRemoved true on later launches. Any exception from hiding,
	/// such as a missing manager, is ignored.
	/// </summary>
	public static void removeAds(){

		PlayerPrefs.SetInt ("RemoveAds", 1);

		try{
			AdmobMediationManager.Instance.hideBanner();	
		
		}catch(System.Exception e){

		}
	}

	public static bool areAdsRemoved(){

		// Only the value 1 counts as removed; any other stored value shows ads.
		int removeAds = PlayerPrefs.GetInt ("RemoveAds", 0);

		if (removeAds == 1) {
			Debug.Log("Ads are Hidden");
			return true;

		} else {
			Debug.Log("Ads are NOT Hidden");
			return false;
		}
	}


	public static void showAd(bool isExitAd = false){

		if (!areAdsRemoved ()) {
			AdmobMediationManager.Instance.showInterstitialAd (isExitAd);

		} else {
			Debug.Log("Ads Are Removed. No Ads will be Shown.");
		}
	}

	public static void showBigBanner(BigBannerPosition bigBannerPosition){

		if (!areAdsRemoved ()) {
			int posX = 0;
			int posY = 0;

			// Pixels divided by dpi/160 give density-independent units. Example: Screen.height
			// 1080 and dpi 320 give 540, and Screen.width 1920 gives 960.
			int totalScreenWidth = (int)(Screen.height/ (Screen.dpi / 160));
			int totalScreenHeight = (int)(Screen.width/ (Screen.dpi / 160));

			// Continuing the example: bigAdHeight = 540 / 1.5 = 360, and bigAdWidth = 960 / 2.5 =
			// 384.
			int bigAdHeight = (int)(totalScreenWidth / 1.5f);
			int bigAdWidth = (int)(totalScreenHeight / 2.5f);

			if (bigBannerPosition == BigBannerPosition.Left) {

				// Margin of one twentieth of totalScreenHeight, and vertically centred. The
				// example gives posX 48 and posY 270 − 180 = 90.
				posX = totalScreenHeight / 20;
				posY = totalScreenWidth / 2 - bigAdHeight / 2;
			}

			else if (bigBannerPosition == BigBannerPosition.Right) {

				// The right margin mirrors the left one. The example gives posX 960 − 384 − 48 =
				// 528.
				posX = totalScreenHeight - bigAdWidth - totalScreenHeight / 20;
				posY = totalScreenWidth / 2 - bigAdHeight / 2;
			}

			AdmobMediationManager.Instance.ShowLargeBanner (bigAdWidth, bigAdHeight, posX, posY);

		} else {
			Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
		}
	}

	public static void showBanner(){

		if (!areAdsRemoved ()) {
			AdmobMediationManager.Instance.showBanner ();

		} else {
			Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
		}
	}

	public static void hideBanner(){

		Debug.Log("Hiding Banner in Utils.");

		AdmobMediationManager.Instance.hideBanner ();
	}

	public static void hideBigBanner(){
		
		Debug.Log("Hiding Banner in Utils.");
		
		AdmobMediationManager.Instance.hideBigBanner ();
	}

	public static void showRewardedVideo(MonoBehaviour callback){

		Debug.Log ("Rewarded Button Clicked... showRewardedVideo");
		// False means nothing was loaded, so the user gets a toast through the Java helper
		// instead.
		if (AdmobMediationManager.Instance.showRewardedAd (callback)) {
			Debug.Log ("Rewarded Button Clicked... IsRewardedVideoAvailable 4" );

		} else {
			Debug.Log ("Rewarded Button Clicked... NotRewardedVideoAvailable 4");
			AndroidJavaClass jc = new AndroidJavaClass (fullClassName);
			if (jc != null) {
				jc.CallStatic("showToast","No Video is Availble, Please Try Later.");
			}
		}
	}







	public static void openRateApp(){
		// Builds the store page address from Application.identifier, so it always points at the
		// running app.
		Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.identifier);
	}

	public static void sendFeedbackEmail(string supportEmail){
		string subject = "Please Type Your Feedback Below";
		string body = MyEscapeURL("Issues With: "+Application.productName+" Platform: "+ Application.platform);
		subject = MyEscapeURL(subject);

		Application.OpenURL ("mailto:"+supportEmail
		                     +"?subject=" + body
		                     +"&body=" + subject);

	}

	public static string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public static void log(string msg){
	
		Debug.Log (msg);
	}
}
	


/// <summary>
/// Side on which showBigBanner places the large banner.
/// </summary>
public enum BigBannerPosition{
	Left,
	Right
}
