/*
 * Runs the ring, sticker and bracelet step. Start slides in the three category buttons, tints the
 * five nails with the stored color and clears the three task flags. UpperObjects records the
 * tapped category number and opens its palette. A palette tap goes to Place_Ring_Sticker_Brclt,
 * which uses that number to set the ring sprite, spawn a new draggable sticker or set the bracelet
 * sprite. It shows Next once all three tasks are done. Next carries the ring, the bracelet and
 * every numbered sticker into Final_Scene, and Back destroys them first.
 */
using UnityEngine;

public class Rings_Stickers_And_Brclt : MonoBehaviour {

    public GameObject F1, F2, F3, F4, NextObj;
    public GameObject Btn_Ring, Btn_Sticker, Btn_Brclt;

    public GameObject DialogBox;
    /// <summary>
    /// UpperObjects sets this and Place_Ring_Sticker_Brclt reads it, so a category must be opened
    /// before an item is placed; at its initial 0 no case matches and only the task check, sound
    /// and close run.
    /// </summary>
    int uperObjItemNumber;

    public tk2dSpriteCollectionData PrincessCollection;

    // Use this for initialization
    void Start () {

        KeyValues.Last_Scene = "Rings_Stickers_And_Brclt";
        CheckLockStatus();
        CreateNailsInstance();

        View_Hide_Obj(Btn_Ring, "x", -1.6f, 1f);
        View_Hide_Obj(Btn_Sticker, "x", -0.1f, 1f);
        View_Hide_Obj(Btn_Brclt, "x", 1.6f, 1f);

        for (int i = 0; i < 5; i++)
        {
            // Same tint as the previous scene: channels stored as 0–255 are scaled by 1/255.
            GameObject.Find("" + i).GetComponent<SpriteRenderer>().color = new Color(KeyValues.R_G_B_Value.x / 255, KeyValues.R_G_B_Value.y / 255, KeyValues.R_G_B_Value.z / 255, 255);
        }

        // Cleared on every entry, so all three items must be placed again before Next reappears.
        KeyValues.Task_1 = false;
        KeyValues.Task_2 = false;
        KeyValues.Task_3 = false;

        if (!KeyValues.isAdFree)
        {
            AdsUtility.showAd(false);
        }
    
    }

    void CheckLockStatus()
    {
        // A missing key reads as true and leaves everything locked; only a stored value other than
        // 1 makes this loop run.
        if (!PlayerPrefsX.GetBool("Unlock_Brclt", true))
        {
            // Indices 9 to 14, six per category: each button is re-enabled and its first child
            // destroyed, so a button whose only child was that one no longer counts as locked.
            for (int i = 9; i < 15; i++)
            {
                GameObject.Find("Btn_Ring_" + i).GetComponent<tk2dButton>().enabled = true;
                Destroy(GameObject.Find("Btn_Ring_" + i).transform.GetChild(0).gameObject);

                GameObject.Find("Btn_Sticker_" + i).GetComponent<tk2dButton>().enabled = true;
                Destroy(GameObject.Find("Btn_Sticker_" + i).transform.GetChild(0).gameObject);

                GameObject.Find("Btn_Brclt_" + i).GetComponent<tk2dButton>().enabled = true;
                Destroy(GameObject.Find("Btn_Brclt_" + i).transform.GetChild(0).gameObject);
               
            }
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void UpperObjects(GameObject uperObj)
    {
        Enable_Disable_Button(Btn_Ring, false);
        Enable_Disable_Button(Btn_Sticker, false);
        Enable_Disable_Button(Btn_Brclt, false);

        OpenDialogBox();

        // Stored so the later palette tap knows its category: 100 ring, 101 sticker, 102 bracelet.
        uperObjItemNumber = uperObj.GetComponent<tk2dButton>().itemName;

        switch (uperObj.GetComponent<tk2dButton>().itemName)
        {
            case 100:
                View_Hide_Obj(GameObject.Find("Rings_Palate"), "y", 0.17f, 1f);
                break;
            case 101:
                View_Hide_Obj(GameObject.Find("Sticker_Palate"), "y", 0.07f, 1f);
                break;
            case 102:
                View_Hide_Obj(GameObject.Find("Brclt_Palate"), "y", 0.6f, 1f);
                break;
        }
    }

    public void Place_Ring_Sticker_Brclt(GameObject selected_Ring_Brclt)
    {

        if (selected_Ring_Brclt.transform.childCount != 0)
        {
            Application.LoadLevel("Store_Scene");   //if Locked item selected
        }
        else
        {
            // Rings and bracelets each replace the sprite on one fixed object, so a new pick
            // overwrites the old one; stickers add a new object every time.
            switch (uperObjItemNumber)
            {
                case 100:
                    GameObject.Find("Ring_Object_Position").GetComponent<tk2dSprite>().Collection = PrincessCollection;
                    GameObject.Find("Ring_Object_Position").GetComponent<tk2dSprite>().SetSprite("R_" + selected_Ring_Brclt.GetComponent<tk2dButton>().itemName);
                    GameObject.Find("Ring_Object_Position").GetComponent<tk2dSprite>().SortingOrder = 4;
                    KeyValues.Task_1 = true;
                    break;
                case 101:
                    // Stickers are named by the running count, e.g. with stickerCount 2 this makes
                    // Sticker2 and the count becomes 3; Next finds them by these names.
                    GameObject sticker = new GameObject("Sticker"+KeyValues.stickerCount);
                    sticker.AddComponent<Drag>();
                    sticker.AddComponent<tk2dSprite>().Collection = PrincessCollection;
                    sticker.GetComponent<tk2dSprite>().SetSprite("Sticker_" + selected_Ring_Brclt.GetComponent<tk2dButton>().itemName);
                    sticker.GetComponent<tk2dSprite>().SortingOrder = 4;
                    KeyValues.Task_2 = true;
                    KeyValues.stickerCount++;
                    break;
                case 102:
                    GameObject.Find("Brclt_Object_Position").GetComponent<tk2dSprite>().Collection = PrincessCollection;
                    GameObject.Find("Brclt_Object_Position").GetComponent<tk2dSprite>().SetSprite("G_" + selected_Ring_Brclt.GetComponent<tk2dButton>().itemName);
                    GameObject.Find("Brclt_Object_Position").GetComponent<tk2dSprite>().SortingOrder = 4;
                    KeyValues.Task_3 = true;
                    break;
            }
            // The flags can be set in any order; Next appears on the tap that completes the third,
            // and the tween repeats on any later tap.
            if (KeyValues.Task_1 && KeyValues.Task_2 && KeyValues.Task_3)
            {
                View_Hide_Obj(NextObj, "x", 1.96f, 1.5f);
                GameObject.Find("brushSmoke").GetComponent<ParticleSystem>().Play();
            }

            GameObject.Find("Completion_Sound").GetComponent<AudioSource>().Play();
            CloseDialogBox();
        }
    }

    public void Enable_Disable_Button(GameObject nameOfObj, bool true_OR_false)
    {
        nameOfObj.GetComponent<tk2dButton>().enabled = true_OR_false;
    }

    public void OpenDialogBox()
    {
        View_Hide_Obj(DialogBox, "y", 0, 1f);
    }

    public void CloseDialogBox()
    {
        View_Hide_Obj(DialogBox, "y", 10, 1f);
        View_Hide_Obj(GameObject.Find("Rings_Palate"), "y", 10, 1f);
        View_Hide_Obj(GameObject.Find("Sticker_Palate"), "y", 10, 1f);
        View_Hide_Obj(GameObject.Find("Brclt_Palate"), "y", 10, 1f);

        Enable_Disable_Button(Btn_Ring, true);
        Enable_Disable_Button(Btn_Sticker, true);
        Enable_Disable_Button(Btn_Brclt, true);
    }
    
    public void CreateNailsInstance()
    {
    }

    /// <summary>
    /// Move current gameobject on chosen axis to given point with desired time(speed)
    /// </summary>
    /// <param name="axisToMove"></param>
    /// <param name="pointToMove"></param>
    /// <param name="time"></param>
    public void View_Hide_Obj(GameObject nameOfObject, string axisToMove, float pointToMove, float time)
    {
        iTween.MoveTo(nameOfObject, iTween.Hash(axisToMove, pointToMove, "easetype", iTween.EaseType.spring, "time", time));

    }

    public void Next()
    {
        DontDestroyOnLoad(GameObject.Find("Brclt_Object_Position")); //Maintain Ring/Stickers/Brclt's Instnce
        DontDestroyOnLoad(GameObject.Find("Ring_Object_Position")); //Maintain Ring/Stickers/Brclt's Instnce
        // The count is raised after each sticker is made, so the last sticker is stickerCount - 1.
        for(int i = 0; i < KeyValues.stickerCount; i ++)
        {
            // Each sticker is looked up by the name it was created with, starting at Sticker0.
            DontDestroyOnLoad(GameObject.Find("Sticker" + i));
        }

        Application.LoadLevel("Final_Scene");
    }

    public void Back()
    {
        DestroyAllObjects();
        Application.LoadLevel("Nail_Design_And_Edge_Art");
    }

    public void DestroyAllObjects()
    {
        GameObject[] allObjects = FindObjectsOfType<GameObject>();

        foreach (GameObject obj in allObjects)
        {
            // Carried-over objects outlive scene loads, so they are destroyed explicitly; the
            // Sticker substring catches every numbered sticker.
            if (obj.name.Contains("Brclt_Object_Position") || obj.name.Contains("Ring_Object_Position") || obj.name.Contains("Sticker"))
            {
                Destroy(obj);
            }
        }
    }
}
