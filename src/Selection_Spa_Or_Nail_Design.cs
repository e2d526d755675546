using UnityEngine;

public class Selection_Spa_Or_Nail_Design : MonoBehaviour {

	// Use this for initialization
	void Start () {
        KeyValues.scene_Number = 1;
        // Counted on every entry into this menu.
        KeyValues.GameCycle++;
        if (!KeyValues.isAdFree)
            AdsUtility.showAd(false);
    }

    // Update is called once per frame
    void Update () {
		
	}

	public void Spa_Or_Nail_Design(GameObject obj){
		
		// Keeps the Sounds object alive through the scene load so the click can finish playing.
		DontDestroyOnLoad (GameObject.Find ("Sounds"));
		GameObject.Find ("completion_sound").GetComponent<AudioSource> ().Play (); //For plying the click sound only
		// An itemName of 0 opens spa care; any other value opens nail design.
		if (obj.GetComponent<tk2dButton>().itemName==0)
			Application.LoadLevel ("Scene_1");
		else
			Application.LoadLevel ("Hand_Tone_Selection");
			
		
			
	}
	
	public void Back(){
		Application.LoadLevel ("Main_Menu");
	}
}
