using UnityEngine;

public class Nail_Design : MonoBehaviour {

    public GameObject F1, F2, F3, F4, NextObj;
    public GameObject Btn_ApplyNailColor;

    public GameObject DialogBox;

    /// <summary>
    /// Indexed by the colour button's itemName, so each colour button's itemName must be a valid
    /// index here.
    /// </summary>
    public Vector3[] R_G_B_Values;
    public GameObject NailPolisher;


    // Use this for initialization
    void Start () {

        KeyValues.Last_Scene = "Nail_Color";
        CheckLockStatus();
        CreateNailsInstance();
        View_Hide_Obj(Btn_ApplyNailColor, "x", -1.6f, 1f);

        if (!KeyValues.isAdFree)
        {
            AdsUtility.showAd(false);
        }
    }

    void CheckLockStatus()
    {

    }

    // Update is called once per frame
    void Update () {
	
	}

    public void UpperObjects(GameObject uperObj)
    {
        OpenDialogBox();
        Enable_Disable_Button(Btn_ApplyNailColor, false);
    }

    /// <summary>
    /// Change color on nails as per the tick mark selected on dialog box
    /// </summary>
    /// <param name="nailPolishSelected"></param>
    public void ChangeColor(GameObject nailPolishSelected)
    {

        // A locked item carries a lock child object; any child at all sends the player to the
        // store instead.
        if (nailPolishSelected.transform.childCount != 0)
        {
            Application.LoadLevel("Store_Scene");   //if Locked nail color selected
        }
        else
        {
            // colorIndex and R_G_B_Value are kept in KeyValues so later scenes can tint the nails
            // with this colour.
            KeyValues.colorIndex = nailPolishSelected.GetComponent<tk2dButton>().itemName; //else get that color
            KeyValues.R_G_B_Value = R_G_B_Values[KeyValues.colorIndex];
                       
            CloseDialogBox();
        }
       
       

    }

    public void Enable_Disable_Button(GameObject nameOfObj, bool true_OR_false)
    {
        nameOfObj.GetComponent<tk2dButton>().enabled = true_OR_false;
    }    

    public void OpenDialogBox()
    {
        // Dialog slides in to y 0, and CloseDialogBox moves it back out to y 10.
        View_Hide_Obj(DialogBox, "y", 0, 1f);
        View_Hide_Obj(GameObject.Find("Back"), "x", -5f, 1f);
        View_Hide_Obj(NailPolisher, "x", 4.76f, 1f);
    }

    public void CloseDialogBox()
    {
        View_Hide_Obj(DialogBox, "y", 10, 1f);
        Enable_Disable_Button(Btn_ApplyNailColor, true); //enable add button
        View_Hide_Obj(GameObject.Find("Back"), "x", -1.89f, 1f);

        // NailPolisher only comes back on screen once a colour has been chosen; -1 means none yet.
        if (KeyValues.colorIndex != -1)
            View_Hide_Obj(NailPolisher, "x", 1.74f, 1f);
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
        // Moves along only the given axis ("x" or "y"); the other axes stay where they are.
        iTween.MoveTo(nameOfObject, iTween.Hash(axisToMove, pointToMove, "easetype", iTween.EaseType.spring, "time", time));

    }

    public void Next()
    {
        Application.LoadLevel("Nail_Design_And_Edge_Art");
    }

    public void Back()
    {
        Application.LoadLevel("Nail_Shape_Selection");
    }
}
