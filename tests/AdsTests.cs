/*
 * Tests the game's ad layer (AdsUtility, AdmobMediationManager, ConsoliAds and the Demo buttons)
 * against the ad stubs, which fill each load at once unless MobileAds.Fill is off and count shown
 * interstitials and requests. Each test starts from the engine reset done by EngineTest. Most
 * tests call StartAds, which builds the ad manager and initialises it with a consent value. Others
 * call Scenes.AdManager and initilaizeAds themselves, to check what happens before init. Results
 * are read from the stub counters, the BannerView.Created list, EngineHost.Log for Android bridge
 * calls and EngineHost.LastUrl for opened links.
 */
using System;
using System.Globalization;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.IronSource;
using GoogleMobileAds.Api.Mediation.UnityAds;
using UnityEngine;
using Xunit;

public class AdsTests : EngineTest
{
    [Fact]
    public void Show_ad_shows_an_interstitial_once_ads_are_initialised()
    {
        Scenes.AdManager();
        AdsUtility.showAd();
        // Before initilaizeAds, showAd is expected to show nothing.
        Assert.Equal(0, InterstitialAd.Shown);
        AdmobMediationManager.Instance.initilaizeAds(true);
        AdsUtility.showAd();
        Assert.Equal(1, InterstitialAd.Shown);
        Assert.Equal(3, MobileAds.Requests.Count);
    }

    [Fact]
    public void Ads_utility_banners_exit_ad_rating_and_feedback()
    {
        StartAds();
        AdsUtility.showBanner();
        AdsUtility.hideBanner();
        // hideBanner is expected both to hide and to destroy the banner that showBanner created.
        Assert.True(BannerView.Created[0].Hidden && BannerView.Created[0].Destroyed);
        AdsUtility.showExitAd();
        Assert.Contains("AndroidJavaClass com.pelderix.consoligssutils.Utills.showExitDialog()", EngineHost.Log);
        Assert.Equal(1, InterstitialAd.Shown);
        AdsUtility.openRateApp();
        // The store link is built from Application.identifier, which EngineTest sets.
        Assert.Equal("https://play.google.com/store/apps/details?id=com.pelderix.example", EngineHost.LastUrl);
        Application.productName = "Nail Salon";
        AdsUtility.sendFeedbackEmail("help@example.com");
        // Spaces are expected as %20 and colons as %3A; the stub's EscapeURL would turn a space
        // into '+'.
        Assert.Equal("mailto:help@example.com?subject=Issues%20With%3A%20Nail%20Salon%20Platform%3A%20Android&body=Please%20Type%20Your%20Feedback%20Below",
            EngineHost.LastUrl);
    }

    [Fact]
    public void Big_banner_positions_on_a_1080_by_1920_screen_at_480_dpi()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        Screen.dpi = 480;
        StartAds();
        AdsUtility.showBigBanner(BigBannerPosition.Left);
        AdsUtility.showBigBanner(BigBannerPosition.Right);
        BannerView left = BannerView.Created[0], right = BannerView.Created[1];
        Assert.Equal(new[] { 144, 426, 18, 107 }, new[] { left.Size.Width, left.Size.Height, left.X, left.Y });
        Assert.Equal(new[] { 198, 107 }, new[] { right.X, right.Y });
        // Showing the right big banner is expected to destroy the left one; hideBigBanner then
        // hides the right one.
        Assert.True(left.Destroyed);
        AdsUtility.hideBigBanner();
        Assert.True(right.Hidden);
    }

    [Fact]
    public void Removed_ads_show_nothing()
    {
        StartAds();
        AdsUtility.showBanner();
        AdsUtility.removeAds();
        Assert.True(AdsUtility.areAdsRemoved());
        Assert.True(BannerView.Created[0].Hidden);
        AdsUtility.showAd();
        AdsUtility.showBanner();
        AdsUtility.showBigBanner(BigBannerPosition.Left);
        Assert.Equal(0, InterstitialAd.Shown);
        // After removeAds, none of the three show calls may create a banner or show an
        // interstitial.
        Assert.Single(BannerView.Created);
    }

    [Fact]
    public void Without_a_rewarded_video_the_player_gets_a_toast()
    {
        // Fill is turned off before StartAds, so the rewarded video never loads; showRewardedAd
        // returns false and AdsUtility falls back to an Android toast.
        MobileAds.Fill = false;
        AdmobMediationManager ads = StartAds();
        Assert.False(ads.showRewardedAd(null));
        AdsUtility.showRewardedVideo(null);
        Assert.Contains("AndroidJavaClass com.pelderix.consoligssutils.Utills.showToast(No Video is Availble, Please Try Later.)", EngineHost.Log);
    }

    [Fact]
    public void Demo_buttons_show_each_kind_of_ad_and_the_rewarded_one_rewards_the_demo()
    {
        StartAds();
        Demo demo = Scenes.Obj("Demo", typeof(Demo)).GetComponent<Demo>();
        demo.showInter();
        demo.showRewarded();
        demo.showBanner();
        demo.showLargeBanner();
        Assert.Equal(1, InterstitialAd.Shown);
        Assert.Equal(1, RewardBasedVideoAd.Instance.Shown);
        Assert.Contains("AdmobMediationManager::: Yohooooooo User has been rewarded.", EngineHost.Log);
        Assert.Equal(AdPosition.Top, BannerView.Created[0].Position);
        Assert.Equal(264, BannerView.Created[1].X);
    }

    [Fact]
    public void Ad_manager_initialises_once_with_the_consent_and_stops_on_quit()
    {
        AdmobMediationManager ads = StartAds(false);
        // The launch date is expected in MM/dd/yyyy in the current culture, and the false consent
        // is expected to reach both mediation SDKs.
        Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy"), PlayerPrefs.GetString("AppLaunchdate", ""));
        Assert.False(UnityAds.Consent);
        Assert.False(IronSource.Consent);
        ads.initilaizeAds(true);
        // After a second initilaizeAds call, two requests are expected in all.
        Assert.Equal(2, MobileAds.Requests.Count);
        ads.onApplicationQuit();
        ads.showInterstitialAd(false);
        // After onApplicationQuit, showInterstitialAd is expected to show nothing.
        Assert.Equal(0, InterstitialAd.Shown);
    }

    [Theory]
    [InlineData(2, 0, "en-US")]
    [InlineData(3, 1, "en-US")]
    [InlineData(3, 1, "fa-IR")]
    public void Interstitials_wait_ad_delay_days_from_the_stored_launch_date(int daysAgo, int shown, string culture)
    {
        // The date is written with the invariant culture, but init runs under the row's culture,
        // so the fa-IR row checks that another culture reads the same date. With a delay of 3, a
        // launch 2 days ago shows 0 interstitials and one 3 days ago shows 1.
        PlayerPrefs.SetString("AppLaunchdate", DateTime.Now.AddDays(-daysAgo).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
        CultureInfo before = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        try
        {
            Scenes.AdManager();
            AdmobMediationManager.Instance.adDelayInDays = 3;
            AdmobMediationManager.Instance.initilaizeAds(true);
        }
        finally
        {
            // The culture is restored in finally, even if init throws, so later tests run in the
            // usual culture.
            CultureInfo.CurrentCulture = before;
        }
        AdsUtility.showAd();
        Assert.Equal(shown, InterstitialAd.Shown);
    }

    [Fact]
    public void A_banner_asked_before_init_comes_once_after_it_and_a_large_one_is_dropped()
    {
        Scenes.AdManager();
        AdmobMediationManager ads = AdmobMediationManager.Instance;
        ads.showBanner();
        ads.showBanner();
        ads.ShowLargeBanner(100, 50, 0, 0);
        // Before init, none of the banner calls creates a view.
        Assert.Empty(BannerView.Created);
        ads.initilaizeAds(true);
        // After init, the two showBanner calls are expected to give one top banner, and the large
        // banner asked for before init is expected not to appear.
        Assert.Equal(AdPosition.Top, Assert.Single(BannerView.Created).Position);
    }

    [Fact]
    public void Interstitials_rotate_with_consoliads_an_unfilled_one_falls_back_and_exit_ads_never_rotate()
    {
        ConsoliAds.Instance.adIDList.gpApplovinID = "-1";
        AdmobMediationManager ads = StartAds();
        ads.showInterstitialAd(false);
        ads.showInterstitialAd(false);
        ads.showInterstitialAd(false);
        // Three calls with fill give two AdMob interstitials and one ConsoliAds view.
        Assert.Equal(2, InterstitialAd.Shown);
        Assert.Equal(1, ConsoliAds.Instance.interstitialsShown);
        MobileAds.Fill = false;
        ads.showInterstitialAd(false);
        int requests = MobileAds.Requests.Count;
        ads.showInterstitialAd(false);
        Assert.Equal(3, InterstitialAd.Shown);
        Assert.Equal(2, ConsoliAds.Instance.interstitialsShown);
        // With Fill off, the two calls still add one interstitial and one ConsoliAds view. A stub
        // interstitial can only show if it loaded while Fill was on, so that one loaded before
        // this point. The second call makes exactly one more request.
        Assert.Equal(requests + 1, MobileAds.Requests.Count);
        MobileAds.Fill = true;
        ads.showInterstitialAd(true);
        ads.showInterstitialAd(true);
        Assert.Equal(4, InterstitialAd.Shown);
        // The two exit calls add one interstitial and no ConsoliAds view.
        Assert.Equal(2, ConsoliAds.Instance.interstitialsShown);
    }
}
