/*
 * Finishes the game flow: on start it plays the brushSmoke particles, tints the sprites named "0"
 * to "4" with the colour stored in KeyValues, and shows an ad unless the game is ad-free. Home and
 * Replay both count one more game cycle and destroy every loaded object before loading their
 * scene.
 */
using UnityEngine;

public class Final_Scene : MonoBehaviour
{
    public GameObject F1;
    public GameObject F2;
    public GameObject F3;
    public GameObject F4;
	// Use this for initialization
	void Start ()
    {
        GameObject.Find("brushSmoke").GetComponent<ParticleSystem>().Play();
        CreateNailsInstance();


        for(int i=0;i<5;i++)
        {
            // Each channel of R_G_B_Value is on a 0–255 scale and is divided down to Unity's 0–1
            // range, so (255, 128, 0) becomes (1, 0.502, 0).
            GameObject.Find("" + i).GetComponent<SpriteRenderer>().color = new Color(KeyValues.R_G_B_Value.x/255, KeyValues.R_G_B_Value.y/255, KeyValues.R_G_B_Value.z/255, 255);
        }

        if (!KeyValues.isAdFree)
        {
            AdsUtility.showAd(false);
        }
        
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void CreateNailsInstance()
    {
    }

    public void Home()
    {
        KeyValues.GameCycle++;
        DestroyAllObjects();
        Application.LoadLevel("Main_Menu");
    }
    public void Replay()
    {
        KeyValues.GameCycle++;
        DestroyAllObjects();
        Application.LoadLevel("Selection_Spa_Or_Nail_Design");
    }

    public void DestroyAllObjects()
    {
        // FindObjectsOfType also returns objects kept across scene loads, which loading a level
        // alone would leave alive; Destroy takes effect at the end of the frame.
        GameObject[] allObjects = FindObjectsOfType<GameObject>();

        for (int i = 0; i < allObjects.Length; i++)
        {
            Destroy(allObjects[i]);
        }
    }
}
