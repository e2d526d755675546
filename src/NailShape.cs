/*
 * Plays the nail shape screen's intro: it starts a smoke effect, slides the title text to y 3.06,
 * spins the back button in from a 360° z turn, and shows an ad unless ad-free is set.
 */
using UnityEngine;

public class NailShape : MonoBehaviour {

	// Use this for initialization
	void Start () {


        GameObject.Find("brushSmoke").GetComponent<ParticleSystem>().Play();
        iTween.MoveTo(GameObject.Find("Text"), iTween.Hash("y", 3.06, "easetype", iTween.EaseType.easeInCirc, "time", 1));

        iTween.RotateFrom(GameObject.Find("BackButton"), iTween.Hash("z", 360, "easetype", iTween.EaseType.spring, "time", 5));

        if (!KeyValues.isAdFree)
        {
            AdsUtility.showAd(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SelectedFinger(GameObject finger)
    {
        Application.LoadLevel("Nail_Color");
    }

    public void Back()
    {
        Application.LoadLevel("Selection_Spa_Or_Nail_Design");
    }


}
