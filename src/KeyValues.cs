/*
 * Static values that carry choices and progress between scenes, since statics survive scene loads
 * but not an app restart. The constants are PlayerPrefs keys for unlock flags, written by
 * LockInApps.
 */
using UnityEngine;

public class KeyValues : MonoBehaviour 
{
    //The Key Values Are
    public static string Last_Scene;
    public static int Selected_Nail_style = 1;
    public static string Depth_Mask_Style;
    public static int colorIndex = -1;
    public static bool itemPurchased;

    /// <summary>
    /// GeneralFunctions.Next loads this scene name and Back loads Last_Scene.
    /// </summary>
    public static string Next_Scene;
    /// <summary>
    /// Final_Scene adds one on every Home or Replay.
    /// </summary>
    public static int GameCycle;
    /// <summary>
    /// Set by Hand_Selection from the button's itemName; Hand_Wash maps 1 to 4 to a hand sprite.
    /// </summary>
    public static int handNumber;
    /// <summary>
    /// Each component is on a 0–255 scale; Final_Scene divides it by 255.
    /// </summary>
    public static Vector3 R_G_B_Value;
    public static int stickerCount;

    public static bool Task_1;
    public static bool Task_2;
    public static bool Task_3;


    /// <summary>
    /// Keys for PlayerPrefsX; IS_FIRST_TIME marks that the unlock flags have been written.
    /// </summary>
    public const string IS_FIRST_TIME = "isFirstTime";
    public const string CHECK_UnLOCK_ALL = "UnLock_All";
    public const string Unlock_Gems = "Unlock_Gems";
    public const string Unlock_Nail_Paints = "Unlock_Nail_Paints";
    public const string Unlock_Nail_Stickers = "Unlock_Nail_Stickers";
    public const string Unlock_Nail_Types = "Unlock_Nail_Types";
    public const string Unlock_Rings = "Unlock_Rings";
    public const string Unlock_BackGrounds = "Unlock_BackGrounds";
    public const string Unlock_Brclt = "Unlock_Brclt";
    public const string Unlock_Edge_Art = "Unlock_Edge_Art";
    public const string Unlock_Polish_Color = "Unlock_Polish_Color";

    public static int HandIndex;
    public static int ApNumber;
    public static int BgNumber;
    public static int GemNumber;
    public static int PolishNumber;
    public static int edgeNumber;
    public static int brcltNumber;
    public static int camerPosX;

    /// <summary>
    /// While false, the scenes shown here call AdsUtility.showAd(false) in Start.
    /// </summary>
    public static bool isAdFree;
    public static int scene_Number;
}
