/*
 * Runs the nail design and edge art step. Start tints five nails named 0 to 4 with the stored
 * color and turns each into a button that sends NailButtonClicked to this object. UpperObjects
 * opens the dialog with one palette. A palette tap either stores a design number or applies edge
 * art, and CloseDialogBox then hides everything and re-enables the top buttons. Tapping a nail
 * draws the stored design on it, so a design must be picked first. Next carries Print_Designs and
 * Place_Edges into the following scene, and Back destroys them.
 */
using UnityEngine;


public class Nail_Design_And_Edge_Art : MonoBehaviour {

    public GameObject F1, F2, F3, F4, NextObj;
    public GameObject FirstImageObj, SecondImageObj;
    /// <summary>
    /// Static, so the chosen design number persists across instances and scene loads;
    /// NailButtonClicked reads it as one above the sprite suffix.
    /// </summary>
    static public int NailDesign_ItemName;

    public GameObject DialogBox;

    public tk2dSpriteCollectionData PrincessCollection;

    // Use this for initialization
    void Start()
    {
        KeyValues.Last_Scene = "Nail_Design_And_Edge_Art";
        CheckLockStatus();
        CreateNailsInstance();
        AddButtonComponentToNails();

        View_Hide_Obj(FirstImageObj, "x", -1.6f, 1f);
        // The second button's 1.3 s tween makes the two buttons arrive staggered.
        View_Hide_Obj(SecondImageObj, "x", 1.5f, 1.3f);

        if (!KeyValues.isAdFree)
        {
            AdsUtility.showAd(false);
        }
    }

    void CheckLockStatus()
    {
    
    }

    /// <summary>
    /// Add tk2d Button component to all 5 nails
    /// </summary>
    public void AddButtonComponentToNails()
    {
        // Nails are looked up by name, so the scene's nail objects must be named 0 to 4.
        for (int i = 0; i < 5; i++)
        {
            GameObject.Find("" + i).AddComponent<tk2dButton>();

            // Stored channels are 0–255 and are divided by 255 for Unity's 0–1 range, e.g. (255,
            // 128, 0) becomes (1, about 0.50, 0).
            GameObject.Find("" + i).GetComponent<SpriteRenderer>().color = new Color(KeyValues.R_G_B_Value.x / 255, KeyValues.R_G_B_Value.y / 255, KeyValues.R_G_B_Value.z / 255, 255);
           
            // itemName carries the nail index, so NailButtonClicked can find the matching
            // Nail_Design_ object.
            GameObject.Find("" + i).GetComponent<tk2dButton>().itemName = i;
            GameObject.Find("" + i).GetComponent<tk2dButton>().buttonDownSprite = null;
            GameObject.Find("" + i).GetComponent<tk2dButton>().buttonUpSprite = null;
            GameObject.Find("" + i).GetComponent<tk2dButton>().buttonPressedSprite = null;
            // targetObject and messageName route each nail's click to NailButtonClicked on this
            // object.
            GameObject.Find("" + i).GetComponent<tk2dButton>().targetObject = this.gameObject;
            GameObject.Find("" + i).GetComponent<tk2dButton>().isObjSent = true;
            GameObject.Find("" + i).GetComponent<tk2dButton>().messageName = "NailButtonClicked";
            GameObject.Find("" + i).GetComponent<tk2dButton>().targetScale = 1f;
        }
     }

    /// <summary>
    /// This is called when any nail is selected, used to add nail design/nail edge art to it
    /// </summary>
    /// <param name="obj"></param>
    public void NailButtonClicked(GameObject obj)
    {
        GameObject.Find("Positive_Sound").GetComponent<AudioSource>().Play();


        // The first tap on a nail adds the sprite and places it on the nail at half scale and sort
        // order 4; later taps only swap the sprite.
        if (GameObject.Find("Nail_Design_" + obj.GetComponent<tk2dButton>().itemName).GetComponent<tk2dSprite>() == null)  //Nail Design instatntiation
        {
            GameObject.Find("Nail_Design_" + obj.GetComponent<tk2dButton>().itemName).GetComponent<Transform>().position = GameObject.Find("" + obj.GetComponent<tk2dButton>().itemName).GetComponent<Transform>().position;
            GameObject.Find("Nail_Design_" + obj.GetComponent<tk2dButton>().itemName).GetComponent<Transform>().localScale = new Vector2(0.5f, 0.5f);
          
            GameObject.Find("Nail_Design_" + obj.GetComponent<tk2dButton>().itemName).AddComponent<tk2dSprite>().Collection = PrincessCollection;
            // The sprite name is ND_ plus the stored item number minus one, e.g. design item 3
            // draws ND_2.
            GameObject.Find("Nail_Design_" + obj.GetComponent<tk2dButton>().itemName).GetComponent<tk2dSprite>().SetSprite("ND_" + (NailDesign_ItemName - 1));
            GameObject.Find("Nail_Design_" + obj.GetComponent<tk2dButton>().itemName).GetComponent<tk2dSprite>().SortingOrder = 4;

        }
        else
            GameObject.Find("Nail_Design_" + obj.GetComponent<tk2dButton>().itemName).GetComponent<tk2dSprite>().SetSprite("ND_" + (NailDesign_ItemName - 1));

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void UpperObjects(GameObject uperObj)
    {
        OpenDialogBox();

        // Both top buttons stay disabled while the dialog is open, so a second palette cannot be
        // opened over the first; CloseDialogBox re-enables them.
        Enable_Disable_Button(FirstImageObj, false);
        Enable_Disable_Button(SecondImageObj, false);

        // Item 100 brings up the design palette and 101 the edge art palette; any other number
        // opens the dialog with no palette.
        switch (uperObj.GetComponent<tk2dButton>().itemName){
            
            case 100:
                View_Hide_Obj(GameObject.Find("Nail_Design_Palate"), "y", -0.31f, 1f);
                break;
            case 101:
                View_Hide_Obj(GameObject.Find("Edge_Art_Palate"), "y", -1f, 1f);
                break;
        }
    }

    /// <summary>
    /// Selecte nail design for nail
    /// </summary>
    /// <param name="obj"></param>
    public void Btn_NailDesignClicked(GameObject obj)
    {
        // A palette button with any child counts as locked and sends the player to the store
        // instead of recording the choice.
        if (obj.transform.childCount != 0)
        {
            Application.LoadLevel("Store_Scene");   //if Locked item selected
        }
        else
        {
            NailDesign_ItemName = obj.GetComponent<tk2dButton>().itemName;
            CloseDialogBox();
        }
    }
    /// <summary>
    /// Select nail edge art
    /// </summary>
    /// <param name="obj"></param>
    public void Btn_EdgeArtClicked(GameObject obj)
    {
        if (obj.transform.childCount != 0)
        {
            Application.LoadLevel("Store_Scene");   //if Locked item selected
        }
        else
        {
            GameObject.Find("brushSmoke").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Completion_Sound").GetComponent<AudioSource>().Play();

            // NextObj is moved only here, so Next slides in after edge art is applied and not
            // after a design alone.
            View_Hide_Obj(NextObj, "x", 1.96f, 1.5f);
            GameObject.Find("Place_Edges").GetComponent<tk2dSprite>().Collection = PrincessCollection;
            // Order 3 keeps the edge art below the nail designs, which use order 4.
            GameObject.Find("Place_Edges").GetComponent<tk2dSprite>().SortingOrder = 3;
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

        View_Hide_Obj(GameObject.Find("Back"), "x", -5f, 1f);
    }

    public void CloseDialogBox()
    {
        // Both palettes go back to y 10 whichever one was opened, so one close routine serves
        // either path.
        View_Hide_Obj(DialogBox, "y", 10, 1f);
        View_Hide_Obj(GameObject.Find("Edge_Art_Palate"), "y", 10, 1f);
        View_Hide_Obj(GameObject.Find("Nail_Design_Palate"), "y", 10, 1f);

        Enable_Disable_Button(FirstImageObj, true);  //enable button
        Enable_Disable_Button(SecondImageObj, true);  //enable button
        View_Hide_Obj(GameObject.Find("Back"), "x", -1.89f, 1f);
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
        DontDestroyOnLoad(GameObject.Find("Print_Designs")); //Maintain all Nail Design's Instnce
        DontDestroyOnLoad(GameObject.Find("Place_Edges")); //Maintain all Nail Designs instatnce

        Application.LoadLevel("Rings_Stickers_And_Brclt");
    }

    public void Back()
    {
        DestroyAllObjects();
        Application.LoadLevel("Nail_Color");
    }
    
    /// <summary>
    /// Destroy current scene instances
    /// </summary>
    public void DestroyAllObjects()
    {
        // Objects kept with DontDestroyOnLoad survive scene loads, so they are matched by name
        // substring and destroyed here before going back.
        GameObject[] allObjects = FindObjectsOfType<GameObject>();

        foreach (GameObject obj in allObjects)
        {
            if (obj.name.Contains("Print_Designs") || obj.name.Contains("Place_Edges"))
            {
                Destroy(obj);
            }
        }
    }
}
