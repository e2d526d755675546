/*
 * Animates the title and back button, then records which hand button was pressed and opens the
 * hand-wash scene.
 */
using UnityEngine;

public class Hand_Selection : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(GameObject.Find("Text"), iTween.Hash("y", 3.06, "easetype", iTween.EaseType.easeInCirc, "time", 1));
        // RotateFrom starts a full z turn away and springs back to the current rotation over 5
        // seconds.
        iTween.RotateFrom(GameObject.Find("BackButton"), iTween.Hash("z", 360, "easetype", iTween.EaseType.spring, "time", 5));

        if (!KeyValues.isAdFree)
        {
            AdsUtility.showAd(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SelectedHand(GameObject hand)
    { 
        // Hand_Wash reads this number and shows HandImages[n-1] for values 1 to 4.
        KeyValues.handNumber = hand.GetComponent<tk2dButton>().itemName;

        Application.LoadLevel("Hand_Wash");
    }

    public void Back()
    {
        Application.LoadLevel("Selection_Spa_Or_Nail_Design");
    }
}
