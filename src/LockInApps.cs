/*
 * On the first run it writes true for every unlock key through PlayerPrefsX and marks the first
 * run as done, so later starts skip the block.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour 
{

    void Start()
    {
        // A missing key reads as false, so a fresh install or cleared prefs counts as a first run
        // and writes all flags again.
        if (!PlayerPrefsX.GetBool(KeyValues.IS_FIRST_TIME, false))
        {
            PlayerPrefsX.SetBool(KeyValues.IS_FIRST_TIME, true);
            PlayerPrefsX.SetBool(KeyValues.CHECK_UnLOCK_ALL, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Gems, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Nail_Paints, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Nail_Stickers, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Nail_Types, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Rings, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_BackGrounds, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Brclt, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Edge_Art, true);
            PlayerPrefsX.SetBool(KeyValues.Unlock_Polish_Color, true);
        }
    }
}
