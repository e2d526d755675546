/*
 * Sample buttons that drive AdsUtility and receive the rewarded video callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class Demo : MonoBehaviour, RewardedVideoListenrer {

	public void RewardedVideoComplete(){

		Debug.Log ("AdmobMediationManager::: Yohooooooo User has been rewarded.");
	}

	public void showInter(){

		AdsUtility.showAd ();
	}

	public void showRewarded(){

		// Passes itself so RewardedVideoComplete runs when the video pays out.
		AdsUtility.showRewardedVideo (this);
	}

	public void showBanner(){

		AdsUtility.showBanner ();
	}

	public void showLargeBanner(){

		AdsUtility.showBigBanner (BigBannerPosition.Right);
	}
}
