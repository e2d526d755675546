/*
 * Consent panel that runs before any ad network starts. configureConsent picks the privacy links,
 * heading and optionally replacement text by matching the app identifier. Start then shows the
 * policy text, either downloaded or built in, and enables the buttons once text is present. Accept
 * stores 2 and Decline stores 1 in PlayerPrefs. That stored value drives both ConsoliAds and
 * AdmobMediationManager initialization, and a stored 2 skips the panel on later launches.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;


public class Consent : MonoBehaviour {

	/// <summary>
	/// Static, so it survives scene reloads within a session; OnApplicationQuit resets it.
	/// </summary>
	private static bool firstRunOnly = true;

	string appPackage;
	string privacyLink;
	string privacyTextLink;

	public GameObject AcceptButton;
	public GameObject DeclineButton;
	public GameObject PrivacyPolicyButton;

	public Text mText;
	public Text Heading;

	/// <summary>
	/// Built-in fallback text. configureConsent may replace it for some identifiers, and
	/// GetTextFromWWW may replace it with the downloaded text.
	/// </summary>
	string PolicyText = "This app tracks how you play this game for example you fail, complete a certain level. How much time you spend on it etc. This is done to improve gaming experience for you and provide a more enjoyable game to you. This app also uses an advertisement technology to show you relevant and personalized ads.\n\nFor above purposes this app process some of your information like app usage data, your device specifications and identifiers, ad engagement and location. No sensitive information is processed and shared with any one.\n\nThis information is shared with our advertisement partners to tailor your advertisement experience. Your consent is required to collect all above information otherwise you may not want to play this game.For more information, you can always visit our privacy policy.\n\nBy accepting this you will help us improve this game for you.\nThanks";

	void Start()
	{

		configureConsent ();
		// Stored values are 0 for unanswered, 1 for declined and 2 for accepted. A declined user
		// gets the panel text loaded again each time Start runs, and the panel stays active.
		if (firstRunOnly || getConsentValue () == 1) {

			firstRunOnly = false;

			// When offline, or when the package has no text link, the built-in text is shown at
			// once and no fetch is started.
			if (Application.internetReachability == NetworkReachability.NotReachable || privacyTextLink == null) {

				mText.text = PolicyText;
				enableAllButtons ();
			} else {

				getTextFromWeb ();
			}
		}

		// An accepted consent hides the panel at once and initializes ads without waiting for the
		// text.
		if (getConsentValue () == 2) {

			this.gameObject.SetActive (false);
			InitEveryThingAfterConsent (getConsentValue ());

		}


	}

	void setConsentValue(int status){

		PlayerPrefs.SetInt ("ConsentValue", status);
		log ("Consent Set to Status.");
	}

	int getConsentValue(){
		log ("Consent Value is " + PlayerPrefs.GetInt ("ConsentValue", 0));
		return PlayerPrefs.GetInt ("ConsentValue", 0);
	}

	/// <summary>
	/// Maps 1 to consent false and 2 to consent true for both networks. Any other value initializes
	/// nothing.
	/// </summary>
	void InitEveryThingAfterConsent(int ConsentValue){
		
		if (ConsentValue == 1) {
		
			ConsoliAds.Instance.initialize(false);
			AdmobMediationManager.Instance.initilaizeAds (false);
			log ("Status is False");
		} else if (ConsentValue == 2) {
			ConsoliAds.Instance.initialize(true);
			AdmobMediationManager.Instance.initilaizeAds (true);
			log ("Status is True");
		}
		log("Init with Value: " + ConsentValue);
	}

	public void ConsentAccepted(){
		// The value is stored before initialization, so the next launch skips the panel even if
		// initialization fails.
		setConsentValue (2);

		this.gameObject.SetActive (false);
		InitEveryThingAfterConsent (2);

		log ("Consent Accepted.");
	}

	public void ConsentDeclined(){
		setConsentValue (1);
		this.gameObject.SetActive (false);
		InitEveryThingAfterConsent (1);

		log ("Consent Declined.");
	}


	public void PrivacyPolicy(){

		Application.OpenURL (privacyLink);
	}

	public void getTextFromWeb(){

		StartCoroutine (GetTextFromWWW ());
	}

	public void OnApplicationQuit()
	{
		firstRunOnly = true;
		log("Consent Destroyed.");
		

	}

	/// <summary>
	/// Identifier substrings are tested in order, and the first match wins. An identifier matching
	/// none leaves privacyLink null, and the exception below stops Start before any text, buttons
	/// or ad initialization.
	/// </summary>
	void configureConsent(){

		appPackage = Application.identifier;

		if (appPackage.Contains ("com.pelderix") || appPackage.Contains ("com.selrobex") || appPackage.Contains ("com.sniper.deer")) {
			privacyLink = "https://publisher-one.example/privacy";
			privacyTextLink = "https://www.publisher-one.example/inapp-privacy.txt";
			Heading.text = "Consent Required!";
		} else if (appPackage.Contains ("com.tgp")) {
			privacyLink = "https://publisher-two.example/privacy/";
			privacyTextLink = "https://www.publisher-two.example/inapp-privacy.txt";
			Heading.text = "A Moment Please!";
		} else if (appPackage.Contains ("com.ids")) {
			privacyLink = "https://publisher-three.example/privacy/";
			privacyTextLink = "https://www.publisher-three.example/inapp-privacy.txt";
			Heading.text = "Attention!";
		} else if (appPackage.Contains ("com.tls") || appPackage.Contains ("com.melrovik")) {
			privacyLink = "https://publisher-four.example/privacy/";
			privacyTextLink = "https://www.publisher-four.example/inapp-privacy.txt";
			Heading.text = "Action Required!";
		} else if (appPackage.Contains ("com.bag") || appPackage.Contains ("com.galsatec")) {
			privacyLink = "https://publisher-five.example/privacy-policy.html";
			privacyTextLink = "https://www.publisher-five.example/inapp-privacy.txt";
			Heading.text = "Personalized Ads!";
		} else if (appPackage.Contains ("com.vg") || appPackage.Contains ("com.lannezo") || appPackage.Contains ("com.vital")) {
			privacyLink = "https://publisher-six.example/privacy-policy/";
			privacyTextLink = "https://www.publisher-six.example/inapp-privacy.txt";
			Heading.text = "Please Read!";
		}

		else if (appPackage.Contains ("com.nag")) {
			privacyLink = "https://publisher-seven.example/privacy-policy/";
			privacyTextLink = "https://www.publisher-seven.example/inapp-privacy.txt";
			Heading.text = "Personalized Ads";
		}


		else if (appPackage.Contains ("com.ixvorio")) {
			privacyLink = "https://publisher-eight.example/privacy/";
			privacyTextLink = "https://www.publisher-eight.example/inapp-privacy.txt";
			Heading.text = "For Better Experience!";
		}

		else if (appPackage.Contains ("com.play.io")) {
			privacyLink = "https://publisher-nine.example/privacy-policy/";
			privacyTextLink = "https://www.publisher-nine.example/inapp-privacy.txt";
			Heading.text = "Relevant Advertisements!";
		} else if (appPackage.Contains ("com.obdatec")) {

			privacyLink = "https://publisher-ten.example/privacy-policy";
			Heading.text = "CONSENT";

			PolicyText = "Our highest priority is to protect user data & privacy \n"
				+ "We always do efforts to deliver enjoyable gaming experience for our users.\n"

				+ "For this purpose, this app uses technology to show relevant and personalised ads\n"
				+ "We use app usage data, your device specifications, ad engagement and location to give you relevant advertisements.\n"
				+ "Your consent is required to collect all above information.";

		} else if (appPackage.Contains ("com.gisb")) {

			privacyLink = "https://publisher-eleven.example/home";
			Heading.text = "CONSENT";

			PolicyText = "Our highest priority is to protect user data & privacy \n"
				+ "We always do efforts to deliver enjoyable gaming experience for our users.\n"

				+ "For this purpose, this app uses technology to show relevant and personalised ads\n"
				+ "We use app usage data, your device specifications, ad engagement and location to give you relevant advertisements.\n"
				+ "Your consent is required to collect all above information.";

		}

	

		if (privacyLink == null) {

			throw new System.Exception ("Privacy Policy or Publisher ID is NULL. No Ads will be Served. Please Fix.");
		}

		log ("Privacy Policy Link: " + privacyLink);
	}

	/// <summary>
	/// A successful download is used only if it contains none of the markers head, div, element or
	/// script; a response that looks like HTML falls back to the built-in text. Every path ends by
	/// enabling the buttons, so the user can always answer.
	/// </summary>
	IEnumerator GetTextFromWWW()
	{
		WWW www = new WWW(privacyTextLink);
		yield return www;

		if (www.error == null)
		{
			if (www.text.Contains ("head") || www.text.Contains ("div") || www.text.Contains("element") || www.text.Contains("script")) {

				mText.text = PolicyText;
			
			} else {
				PolicyText = www.text;
				mText.text = PolicyText;

			}
		
			enableAllButtons ();	
		}
		else{
			UnityEngine.Debug.Log ("There was");
			mText.text = PolicyText;
			enableAllButtons ();	
		}
	}

	public void enableAllButtons(){
	
		AcceptButton.SetActive (true);
		DeclineButton.SetActive (true);
		PrivacyPolicyButton.SetActive (true);
	}

	public void log(string msg){
		
		Debug.Log ("ConsentLog:" + msg);
	}
}
