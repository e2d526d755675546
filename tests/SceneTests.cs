/*
 * Checks how the game starts: the splash and its timed move to the main menu, the consent dialog
 * and how its answer shapes later ad requests, the main menu and mode selection buttons, and the
 * locking of items on first launch. Each test loads a scene by name, drives it with taps or timed
 * frames, and reads the result from the loaded scene name, KeyValues, PlayerPrefs or the counts
 * and requests the ad libraries record.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.IronSource;
using GoogleMobileAds.Api.Mediation.UnityAds;
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
    [Fact]
    public void Splash_slides_the_depth_mask_then_loads_the_main_menu()
    {
        EngineHost.LoadScene("Splash");
        GameObject mask = Find("DepthMask");
        // The switch falls between 4.9 and 5.1 seconds: the game is still on Splash after 4.9 and
        // on Main_Menu after 0.2 more.
        EngineHost.Run(4.9f);
        Loaded("Splash");
        EngineHost.Run(0.2f);
        Loaded("Main_Menu");
        Assert.Equal(7, mask.transform.position.x);
    }

    [Fact]
    public void Main_menu_starts_ads_once_a_run_and_resets_the_camera_and_last_scene()
    {
        KeyValues.camerPosX = -20;
        KeyValues.Last_Scene = "Scene_1";
        Load("Main_Menu");
        // Loaded twice: the ad SDK is expected to be initialized once per run, while each load
        // adds one ad request.
        Load("Main_Menu");
        Assert.Equal(1, ConsoliAds.Instance.timesInitialized);
        Assert.Equal(2, MobileAds.Requests.Count);
        Assert.Equal(0, KeyValues.camerPosX);
        Assert.Equal("Main_Menu", KeyValues.Last_Scene);
    }

    [Fact]
    public void Main_menu_buttons_open_the_developer_page_restore_and_play()
    {
        Load("Main_Menu");
        Tap("More_Fun");
        Assert.Contains("store/apps/developer", EngineHost.LastUrl);
        Tap("Restore");
        Assert.Contains("Restored", EngineHost.Log);
        Tap("Play");
        Loaded("Selection_Spa_Or_Nail_Design");
    }

    [Fact]
    public void Main_menu_store_opens_the_spa_table_on_the_store_panel_and_its_back_returns()
    {
        Load("Main_Menu");
        Tap("Store");
        Assert.Equal(1, InterstitialAd.Shown);
        Loaded("Scene_1");
        // One frame passes before the camera is expected at the store panel's x = -20.
        EngineHost.Frame();
        Assert.Equal(-20, Find("tk2dCamera").transform.position.x);
        Tap("Cross_Button");
        Loaded("Main_Menu");
    }

    [Fact]
    public void Consent_shows_the_built_in_text_offline_and_accept_starts_personalised_ads()
    {
        Load("Splash");
        Consent consent = Find("Consent").GetComponent<Consent>();
        Assert.StartsWith("This app tracks", consent.mText.text);
        Assert.Equal("Consent Required!", consent.Heading.text);
        Tap("Privacy_Policy");
        Assert.Equal("https://publisher-one.example/privacy", EngineHost.LastUrl);
        Tap("Accept");
        // 2 records acceptance here, and the decline test expects 1.
        Assert.Equal(2, PlayerPrefs.GetInt("ConsentValue"));
        Assert.Null(Find("Consent"));
        Assert.True(ConsoliAds.Instance.userConsent);
        Assert.True(UnityAds.Consent);
        Assert.NotEmpty(MobileAds.Requests);
        Assert.All(MobileAds.Requests, r => Assert.False(r.Extras.ContainsKey("npa")));
    }

    [Fact]
    public void Online_a_package_with_no_text_link_shows_its_own_text_and_the_buttons()
    {
        // A package with its own consent text, together with network access, selects the online
        // path.
        Application.identifier = "com.obdatec.example";
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Load("Splash");
        Assert.StartsWith("Our highest priority", Find("Consent").GetComponent<Consent>().mText.text);
        Assert.NotNull(Find("Accept"));
    }

    [Fact]
    public void Declined_consent_makes_every_later_request_non_personalised()
    {
        Load("Splash");
        Tap("Decline");
        Assert.Equal(1, PlayerPrefs.GetInt("ConsentValue"));
        Assert.False(ConsoliAds.Instance.userConsent);
        Assert.False(IronSource.Consent);
        AdsUtility.showAd();
        AdsUtility.showBanner();
        AdsUtility.showBigBanner(BigBannerPosition.Left);
        // With consent declined, every request up to this point is expected to carry npa = "1".
        // The accepted case has no npa extra at all.
        Assert.Equal(5, MobileAds.Requests.Count);
        Assert.All(MobileAds.Requests, r => Assert.Equal("1", r.Extras["npa"]));
    }

    [Fact]
    public void A_player_who_accepted_before_is_not_asked_again_and_ads_start()
    {
        PlayerPrefs.SetInt("ConsentValue", 2);
        Load("Splash");
        Assert.Null(Find("Consent"));
        Assert.Equal(1, ConsoliAds.Instance.timesInitialized);
        Assert.NotNull(MobileAds.AppId);
    }

    [Fact]
    public void An_unknown_app_identifier_throws_and_starts_no_ads()
    {
        Application.identifier = "com.unknown.game";
        Load("Splash");
        // Assert.Single fails unless exactly one error was logged.
        Assert.Contains("Privacy Policy or Publisher ID is NULL", Assert.Single(EngineHost.Errors).Message);
        EngineHost.Errors.Clear();
        Assert.Null(Find("Accept"));
        Assert.Equal(0, ConsoliAds.Instance.timesInitialized);
        Assert.Null(MobileAds.AppId);
    }

    [Fact]
    public void First_launch_locks_every_item_and_later_launches_write_nothing()
    {
        FirstLaunch();
        // A stored true means locked. FirstLaunch sets every key true, Unlock_Rings sets its own
        // key false, and the second FirstLaunch is expected to leave that false alone.
        Assert.All(UnlockKeys, key => Assert.True(PlayerPrefsX.GetBool(key)));
        Utils.Unlock_Rings();
        FirstLaunch();
        Assert.False(PlayerPrefsX.GetBool(KeyValues.Unlock_Rings));
    }

    [Fact]
    public void Mode_selection_counts_the_cycle_shows_an_ad_and_opens_the_chosen_mode()
    {
        StartAds();
        Load("Selection_Spa_Or_Nail_Design");
        // GameCycle goes up by one on each load. With isAdFree set, the second load shows no
        // further interstitial, so the count stays at 1.
        Assert.Equal(1, KeyValues.GameCycle);
        Assert.Equal(1, InterstitialAd.Shown);
        Tap("Nail_Design");
        Loaded("Hand_Tone_Selection");
        Assert.True(Find("completion_sound").GetComponent<AudioSource>().isPlaying);
        KeyValues.isAdFree = true;
        Load("Selection_Spa_Or_Nail_Design");
        Assert.Equal(2, KeyValues.GameCycle);
        Assert.Equal(1, InterstitialAd.Shown);
        Tap("Spa");
        Loaded("Scene_1");
        Load("Selection_Spa_Or_Nail_Design");
        Tap("Back");
        Loaded("Main_Menu");
    }
}
