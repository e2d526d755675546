/*
 * Drives the main menu: it initializes the two ad services on the first load only, resets the
 * camera offset, records this scene as the last one visited, and sends buttons to scene loads or
 * an external store page.
 */
using UnityEngine;
public class Main_Menu : MonoBehaviour {
    /// <summary>
    /// Static, so it outlives reloads of this scene and the ad setup runs only once.
    /// </summary>
    static bool isfirst = false;
    void Awake()
    {
        if (!isfirst)
        {
            ConsoliAds.Instance.initialize(true);
            AdmobMediationManager.Instance.initilaizeAds(true);
            isfirst = true;
        }
    }
	// Use this for initialization
	void Start () 
	{
        KeyValues.camerPosX = 0;
        KeyValues.Last_Scene = "Main_Menu";
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void PlayBtn()
	{
        Application.LoadLevel("Selection_Spa_Or_Nail_Design");

	}

	void MoreFunBtn()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
	}

    public void StoreBtn()
    {
        // The next scene can read this offset; Start here sets it back to 0 when the menu loads
        // again.
        KeyValues.camerPosX = -20;
        AdsUtility.showAd(false);
        Application.LoadLevel("Scene_1"); 
    }

    public void Restore()
    {
        print("Restored");
    }
}
