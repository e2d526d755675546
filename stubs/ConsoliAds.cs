// Stand-in for the ConsoliAds SDK: no ad service is reached; it keeps the consent it was
// initialised with and counts what it was asked to show.
using UnityEngine;

public class ConsoliAds
{
    static ConsoliAds instance;

    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

    public AdIDList adIDList = new AdIDList();
    public int timesInitialized, interstitialsShown;
    public bool userConsent;

    public void initialize(bool userConsent)
    {
        this.userConsent = userConsent;
        timesInitialized++;
        Debug.Log("ConsoliAds initialised, consent " + userConsent);
    }

    public void ShowInterstitial(int sceneIndex)
    {
        interstitialsShown++;
        Debug.Log("ConsoliAds interstitial shown");
    }

    internal static void Reset() { instance = null; }
}

public class AdIDList
{
    public string gpApplovinID;
}
