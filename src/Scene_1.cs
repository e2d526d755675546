/*
 * Runs a nail-design screen. Shelf buttons raise and lower trays of item buttons, and each item
 * handler does three things: it checks a lock overlay through IsLocked, sets sprites or spawns
 * clones on scene objects found by name, and marks one of nine category flags. Update polls a
 * purchase flag to re-run CheckLockStatus, and it fires the celebration once all nine flags are
 * set. Choices persist in static KeyValues fields, and the undo stacks let each category's clear
 * button remove the newest gem, sticker or ring. In most categories item number 12 is the clear
 * button; rings and polish use 13.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class Scene_1 : MonoBehaviour
{

    public Sprite[] BackGrounds, Hands ,Finger_Tap_Here_Sprites;
    public Vector2[] Pos_TapOnfinger;
    /// <summary>
    /// The open tray's name, so a new scene, with every tray down, starts with none. It holds a
    /// button's buttonDownSprite string, which doubles as the tray object's name.
    /// </summary>
    string Last_Shelf_Tray_Object = null;
    /// <summary>
    /// Static, so both values are shared by every instance and survive a reload. Place_Ring sets
    /// ringNumber and Finger_Tapped reads it: ring 3 on finger 2 gives the sprite "ring3_2".
    /// </summary>
    static int ringNumber, fingerNumber;
    /// <summary>
    /// Place_Ring sets placeRing, Shelf_Object_Clicked clears it, and Finger_Tapped only draws a
    /// ring while it is true. open_tray_check records whether a second tap on the same shelf button
    /// has already lowered its tray.
    /// </summary>
    bool placeRing = false,Menu_Is_Open=false,Is_ShelfObject_Clicked=false,open_tray_check=false;
    public GameObject Ring_TapHere;
    private int toggle_ad = 0;
    
    //To reset
    Stack<GameObject> gem_Stack;
    Stack<GameObject> sticker_Stack;
    Stack<GameObject> ring_Stack;
	/// <summary>
	/// Holds the finger indices in the order rings were placed, so the ring clear button hides the
	/// most recent one first.
	/// </summary>
	Stack<int> lastfingerIndex_Stack;
	
    //Rewarded ads oon scene load

    public GameObject Rewarded_Video;
    public GameObject buttons, shelf_buttons;

    /// <summary>
    /// One flag per category: 0 style, 1 auto paint, 2 background, 3 ring, 4 gem, 5 sticker, 6
    /// polish, 7 edge art, 8 bracelet.
    /// </summary>
    bool[] check_completion = new bool[9];
    
    void Awake()
    {
        // IsLocked, the store option and the reset option all set Last_Scene to "Scene_1" before
        // they leave or reload.
        if (KeyValues.Last_Scene == "Scene_1")
            RestoreScene();
    }

    void RestoreScene()
    {
        
    }
    // Use this for initialization
    void Start()
    {
       

		// When the shared counter reaches 3, it goes back to 0. The shelf and menu buttons are
		// then hidden behind the rewarded-video panel until OnVideoAdComplete turns them back on.
		if (KeyValues.scene_Number == 3) {
			KeyValues.scene_Number = 0;
			shelf_buttons.SetActive (false);
			buttons.SetActive (false);
			Rewarded_Video.SetActive (true);
		}

        Change_Hand_Tone();
        // Main_Menu's Store sets -20 so the scene opens on the store panel.
        GameObject.Find("tk2dCamera").transform.position = new Vector3(KeyValues.camerPosX, 0, -10);
        
        //Reset
        
        gem_Stack = new Stack<GameObject>();
        // The stacks are created fresh on every load, so undo never reaches items placed before a
        // reload.
        sticker_Stack = new Stack<GameObject>();
        ring_Stack = new Stack<GameObject>();
        lastfingerIndex_Stack = new Stack<int>();

        // Runs before any click, so the lock overlays match the saved purchase flags from the
        // first frame.
        CheckLockStatus();

        if(!KeyValues.isAdFree)
            AdsUtility.showAd(false);
		}
	

    public void Change_Hand_Tone()
    {
        // HandIndex indexes Hands directly, so it must lie within 0 and Hands.Length - 1 or this
        // throws.
        GameObject.Find("hand_full").GetComponent<SpriteRenderer>().sprite = Hands[KeyValues.HandIndex];
    }

    /// <summary>
    /// IsLocked reads the children left here, and a pass after a purchase skips the locks an
    /// earlier pass removed. Upper bounds are exclusive, so 8 to 13 covers R_Item_8 to R_Item_12.
    /// GameObject.Find gives null for a missing name, and the child lookup would then throw.
    /// </summary>
    private void CheckLockStatus()
    {
        Debug.Log("Inside Check Lock Status first for loop checking Unlock_Rings Value" + PlayerPrefsX.GetBool("Unlock_Rings"));
        if (PlayerPrefsX.GetBool("Unlock_Rings") == false)
        {
            for (int i = 8; i < 13; i++)
                if (GameObject.Find("R_Item_" + i).transform.childCount != 0)
                    Destroy(GameObject.Find("R_Item_" + i).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_Nail_Types") == false)
        {
            // Only Style_2 and Style_3 are lock-checked here.
            for (int i = 2; i < 4; i++)
                if (GameObject.Find("Style_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("Style_" + (i)).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_Nail_Paints") == false)
        {
            for (int i = 6; i < 11; i++)
                if (GameObject.Find("Ap_Item_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("Ap_Item_" + (i)).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_BackGrounds") == false)
        {
            for (int i = 7; i < 13; i++)
                if (GameObject.Find("Bg_Item_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("Bg_Item_" + (i)).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_Brclt") == false)
        {
            for (int i = 6; i < 9; i++)
                if (GameObject.Find("Brclt_Item_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("Brclt_Item_" + (i)).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_Edge_Art") == false)
        {
            for (int i = 6; i < 9; i++)
                if (GameObject.Find("EdgArt_Item_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("EdgArt_Item_" + (i)).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_Polish_Color") == false)
        {
            for (int i = 8; i < 13; i++)
                if (GameObject.Find("Polish_Item_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("Polish_Item_" + (i)).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_Nail_Stickers") == false)
        {
            for (int i = 6; i < 11; i++)
                if (GameObject.Find("Sticker_Item_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("Sticker_Item_" + (i)).transform.GetChild(0).gameObject);
        }
        if (PlayerPrefsX.GetBool("Unlock_Gems") == false)
        {
            for (int i = 6; i < 11; i++)
                if (GameObject.Find("Gem_Item_" + (i)).transform.childCount != 0)
                    Destroy(GameObject.Find("Gem_Item_" + (i)).transform.GetChild(0).gameObject);
        }
    }

    public bool IsLocked(GameObject clickedObj)
    {
        // Any child counts as the lock overlay, so an unlocked item button must have no children.
        // When it is locked, the camera moves to x = -20 and the caller skips applying the item.
        if (clickedObj.transform.childCount != 0)
        {
            KeyValues.Last_Scene = "Scene_1";
			GameObject.Find("tk2dCamera").GetComponent<Transform>().position = new Vector2(-20,0);
			if(!KeyValues.isAdFree)
                AdsUtility.showAd(false);

            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared before the pass, so each purchase triggers exactly one
        // CheckLockStatus run.
        if (KeyValues.itemPurchased == true)
        {
            KeyValues.itemPurchased = false;
            CheckLockStatus();
        }
        // The flags are reset after the celebration, so it plays again only once every category
        // has been chosen again. It also reveals the reset and capture buttons.
        if (check_completion[0] && check_completion[1] && check_completion[2] && check_completion[3] && check_completion[4] && check_completion[5] && check_completion[6] && check_completion[7] && check_completion[8])
        {
            GameObject.Find("P1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("P2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("P3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("P4").GetComponent<ParticleSystem>().Play();
            for (int i = 0; i < check_completion.Length; i++)
                check_completion[i] = false;
            GameObject.Find("btn_reset").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("btn_capture").GetComponent<SpriteRenderer>().enabled = true;

            if(!KeyValues.isAdFree)
                AdsUtility.showAd(false);
        }
    }
    public void Click_Particle(GameObject clicked_obj)
    {
        // The integer Range excludes its upper bound, so this picks one of P1 to P4, the same four
        // systems Update plays.
        int i = UnityEngine.Random.Range(1, 5);
      
            GameObject.Find("P" + i).transform.position = clicked_obj.transform.position;
            GameObject.Find("P" + i).GetComponent<ParticleSystem>().Play();
    }
    public bool CheckIfClickedTwice(GameObject shelfObject)
    {
        GameObject.Find("Shelf_tray").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Scrolls").transform.position = new Vector2(0, 0);
        // This returns true only on a repeat tap of the open tray's button while that tray is
        // still raised. Tapping A raises it, tapping A again lowers it and sets open_tray_check,
        // and a third tap fails this test, clears the flag and lets Shelf_Object_Clicked raise it
        // again.
        if (Last_Shelf_Tray_Object == shelfObject.GetComponent<tk2dButton>().buttonDownSprite && !open_tray_check)
        {
            open_tray_check = true;
           
            iTween.MoveTo(GameObject.Find(Last_Shelf_Tray_Object), iTween.Hash("y", -4.52f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));
            iTween.MoveTo(GameObject.Find("Shelf_tray"), iTween.Hash("y", -4.5f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));
            return true;
        }
       
        open_tray_check = false;
        return false;
    }
    public void Shelf_Object_Clicked(GameObject shelfObject)
    {
        // Switching trays disarms ring placement, so a later finger tap draws nothing until a ring
        // is chosen again.
        placeRing = false;
       
        Click_Particle(shelfObject);
        
		if (shelfObject.name.Contains("btn_shelf_rings"))
			Ring_TapHere.SetActive (true);
		else
			Ring_TapHere.SetActive (false);
        Is_ShelfObject_Clicked = true;
        // The previous tray is always lowered first, to y -4.52. The raise below then brings up
        // the chosen one.
        if (Last_Shelf_Tray_Object != null)
        {
            // This logs the tray's first child, so each tray object needs at least one child.
            Debug.Log(GameObject.Find(Last_Shelf_Tray_Object).transform.GetChild(0).gameObject.name);
            iTween.MoveTo(GameObject.Find(Last_Shelf_Tray_Object), iTween.Hash("y", -4.52f,"easeType",iTween.EaseType.easeOutElastic, "time", 0.5f));
            

        }
        // On a double tap, CheckIfClickedTwice has already lowered both the tray and the shelf, so
        // nothing else runs.
        if (CheckIfClickedTwice(shelfObject))
        {
            return;
        }
        // Raised positions: the shelf goes to y -2.5 and the tray to y -2. The tray's name is then
        // kept for the next click's lowering step.
        iTween.MoveTo(GameObject.Find("Shelf_tray"), iTween.Hash("y", -2.5f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));
        iTween.MoveTo(GameObject.Find(shelfObject.GetComponent<tk2dButton>().buttonDownSprite), iTween.Hash("y", -2f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));
        Last_Shelf_Tray_Object = shelfObject.GetComponent<tk2dButton>().buttonDownSprite;
    }
    public void Nail_Style(GameObject styleObj)
    {
        Click_Particle(styleObj);
        if (styleObj.GetComponent<tk2dButton>().itemName != 12)
        {
            if (!IsLocked(styleObj))
            {
                // Paint, polish and edge art are drawn per style, so picking a style hides them
                // until they are chosen again.
                check_completion[0] = true;
                GameObject.Find("Nail_Style").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("Auto_Paint").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("Polish_Color").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("Edge_Art").GetComponent<MeshRenderer>().enabled = false;

                // Buttons count from 0 but sprites count from 1: itemName 2 gives style 3, which
                // maps to "nail_style3_white" and "nail_style3 shining".
                KeyValues.Selected_Nail_style = styleObj.GetComponent<tk2dButton>().itemName + 1;
                GameObject.Find("Nail_Style").GetComponent<tk2dSprite>().SetSprite("nail_style" + KeyValues.Selected_Nail_style + "_white");
                GameObject.Find("Nail_Style_Shine").GetComponent<tk2dSprite>().SetSprite("nail_style" + KeyValues.Selected_Nail_style + " shining");
            }
        }
        else
        {
            // The clear button only swaps the sprite back. Selected_Nail_style keeps its value for
            // the other layers.
            GameObject.Find("Nail_Style").GetComponent<tk2dSprite>().SetSprite("nail_style1_white");
        }
    }
    public void Auto_Paint(GameObject ApObj)
    {
        Click_Particle(ApObj);
        if (ApObj.GetComponent<tk2dButton>().itemName != 12)
        {
            if (!IsLocked(ApObj))
            {
                check_completion[1] = true;
                GameObject.Find("Nail_Style").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("Auto_Paint").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("Polish_Color").GetComponent<MeshRenderer>().enabled = false;
                KeyValues.ApNumber = ApObj.GetComponent<tk2dButton>().itemName;
                // The sprite depends on the style chosen earlier: style 3 with item 5 gives
                // "nail_style3_paint5". Edge art is not touched here.
                GameObject.Find("Auto_Paint").GetComponent<tk2dSprite>().SetSprite("nail_style" + KeyValues.Selected_Nail_style + "_paint" + KeyValues.ApNumber);
            }
        }
        else
        {
            // Clearing shows the bare style layer again.
            GameObject.Find("Nail_Style").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Auto_Paint").GetComponent<MeshRenderer>().enabled = false;
        }
    }
    public void Set_BackGround(GameObject obj)
    {
        Click_Particle(obj);
        if (obj.GetComponent<tk2dButton>().itemName != 12)
        {
            if (!IsLocked(obj))
            {
                check_completion[2] = true;
                // The item number indexes BackGrounds directly, with no +1 offset, so each
                // button's itemName must be a valid index.
                KeyValues.BgNumber = obj.GetComponent<tk2dButton>().itemName;
                GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = BackGrounds[KeyValues.BgNumber];
            }
        }
        else
        {
            // The clear button always restores BackGrounds[1].
            GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = BackGrounds[1];
        }
    }
    public void Place_Ring(GameObject ringObj)
    {
        Click_Particle(ringObj);

        if (ringObj.GetComponent<tk2dButton>().itemName != 13)
        {
            if (!IsLocked(ringObj))
            {
				check_completion [3] = true;
                placeRing = true;
                // Choosing a ring draws nothing yet. It arms placeRing and stores the number until
                // a finger is tapped.
                ringNumber = ringObj.GetComponent<tk2dButton>().itemName;
            }
            
        }
        else
        {
			// This hides the object named "Ring_" plus the popped index, so each finger object's
			// name must carry the same number as its itemName. An empty stack does nothing.
			if(lastfingerIndex_Stack.Count>0)
				GameObject.Find("Ring_"+lastfingerIndex_Stack.Pop()).GetComponent<MeshRenderer>().enabled = false;
            
        }
    }

    public void Finger_Tapped(GameObject fingerObj)
    {
        Click_Particle(fingerObj);
        if (placeRing == true)
        {
            Ring_TapHere.SetActive(false);
            // The ring is drawn on the finger object itself. Its index is pushed so the ring clear
            // button can hide it later.
            fingerObj.GetComponent<MeshRenderer>().enabled = true;
            fingerNumber = fingerObj.GetComponent<tk2dButton>().itemName;
			lastfingerIndex_Stack.Push (fingerNumber);
            fingerObj.GetComponent<tk2dSprite>().SetSprite("ring" + ringNumber + "_" + fingerNumber);

        }
    }

    public void Gem_Selected(GameObject gemObj)
    {
        Click_Particle(gemObj);
        if (gemObj.GetComponent<tk2dButton>().itemName != 12)
        {
            if (!IsLocked(gemObj))
            {
                check_completion[4] = true;
                // Each pick clones the "Gem_Selected" template under Clone_Objects. The clone's
                // renderer and collider are switched on, so several gems can be placed at once.
                GameObject clone = Instantiate(GameObject.Find("Gem_Selected"));
                clone.transform.SetParent(GameObject.Find("Clone_Objects").transform);
               
                clone.GetComponent<MeshRenderer>().enabled = true;
                clone.GetComponent<BoxCollider>().enabled = true;
                KeyValues.GemNumber = gemObj.GetComponent<tk2dButton>().itemName;
                clone.GetComponent<tk2dSprite>().SetSprite("gem_" + KeyValues.GemNumber);
                clone.tag = "gem";
                gem_Stack.Push(clone);
            }
        }
        else
        {
            // The clear button destroys only the newest gem. With no gems left it does nothing.
            if (gem_Stack.Count > 0)
            {
                Destroy(gem_Stack.Pop());
            }
        }

    }
    public void Set_Stickers(GameObject stickerObj)
    {
        Click_Particle(stickerObj);
        
        if (stickerObj.GetComponent<tk2dButton>().itemName != 12)
        {
            if (!IsLocked(stickerObj))
            {
                check_completion[5] = true;
                GameObject clone = Instantiate(GameObject.Find("Sticker"));
                clone.transform.SetParent(GameObject.Find("Clone_Objects").transform);
                
                clone.GetComponent<MeshRenderer>().enabled = true;
                clone.GetComponent<BoxCollider>().enabled = true;
                // The sprite name is just the number: itemName 0 gives "1".
                clone.GetComponent<tk2dSprite>().SetSprite("" + (stickerObj.GetComponent<tk2dButton>().itemName + 1));
                clone.tag = "sticker";
                sticker_Stack.Push(clone);
            }
        }
        else
        {

            // The clear button removes the newest sticker, or does nothing when none remain.
            if (sticker_Stack.Count > 0)
                Destroy(sticker_Stack.Pop());

        }
    }
    public void Polish_Nail(GameObject polisObj)
    {
        Click_Particle(polisObj);
        if (polisObj.GetComponent<tk2dButton>().itemName != 13)
        {
            if (!IsLocked(polisObj))
            {
                check_completion[6] = true;
                GameObject.Find("Nail_Style").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("Auto_Paint").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("Polish_Color").GetComponent<MeshRenderer>().enabled = true;
                KeyValues.PolishNumber = polisObj.GetComponent<tk2dButton>().itemName;
                // For example, style 2 with polish 4 gives "nail_style2_clr4". Polish hides the
                // style and auto-paint layers, so only one of the three base layers shows at a
                // time.
                GameObject.Find("Polish_Color").GetComponent<tk2dSprite>().SetSprite("nail_style" + KeyValues.Selected_Nail_style + "_clr" + KeyValues.PolishNumber);
            }
        }
        else
        {
            // Clearing returns to the bare style layer.
            GameObject.Find("Nail_Style").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Auto_Paint").GetComponent<MeshRenderer>().enabled = false;
            GameObject.Find("Polish_Color").GetComponent<MeshRenderer>().enabled = false;
        }
    }
    public void Edge_Art(GameObject edgeArtObj)
    {
        Click_Particle(edgeArtObj);
        if (edgeArtObj.GetComponent<tk2dButton>().itemName != 12)
        {
            if (!IsLocked(edgeArtObj))
            {
                check_completion[7] = true;
                // Edge art sits on its own layer above paint or polish. Only Nail_Style or this
                // clear button hides it.
                GameObject.Find("Edge_Art").GetComponent<MeshRenderer>().enabled = true;
                KeyValues.edgeNumber = edgeArtObj.GetComponent<tk2dButton>().itemName;
                GameObject.Find("Edge_Art").GetComponent<tk2dSprite>().SetSprite("nail_style" + KeyValues.Selected_Nail_style + "_edge" + KeyValues.edgeNumber);
            }
        }
        else
        {
            GameObject.Find("Edge_Art").GetComponent<MeshRenderer>().enabled = false;
        }
    }
    public void Brclt(GameObject brcltObj)
    {
        Click_Particle(brcltObj);
        if (brcltObj.GetComponent<tk2dButton>().itemName != 12)
        {
            if (!IsLocked(brcltObj))
            {
                check_completion[8] = true;
                // Choosing a bracelet also lowers the shelf and the open tray, to the same y
                // values used on a double tap.
                iTween.MoveTo(GameObject.Find("Shelf_tray"), iTween.Hash("y", -4.5f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));
                iTween.MoveTo(GameObject.Find(Last_Shelf_Tray_Object), iTween.Hash("y", -4.52f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));

                GameObject.Find("Brclt").GetComponent<MeshRenderer>().enabled = true;
                KeyValues.brcltNumber = brcltObj.GetComponent<tk2dButton>().itemName;
                GameObject.Find("Brclt").GetComponent<tk2dSprite>().SetSprite("brecelet_" + KeyValues.brcltNumber);
            }
        }
        else
        {
            GameObject.Find("Brclt").GetComponent<MeshRenderer>().enabled = false;
        }
    }
    public void btn_Options(GameObject menu_btn)
    {
        Click_Particle(menu_btn);
        // The menu button's itemName picks the action: 0 toggles the menu, 1 opens the store, 2
        // goes home and 3 resets the scene.
        switch (menu_btn.GetComponent<tk2dButton>().itemName)
        {
            case 0:
                if (Menu_Is_Open)
                {
                    StartCoroutine(Close_Anim());
                }
                else
                {
                    StartCoroutine(Open_Anim());
                }
                break;
            case 1:
                KeyValues.Last_Scene = "Scene_1";
				// This is the same store move IsLocked makes.
				GameObject.Find("tk2dCamera").GetComponent<Transform>().position = new Vector2(-20,0);
				if(!KeyValues.isAdFree)
					AdsUtility.showAd(false);
                break;
            case 2:
                // The "Sounds" object is destroyed before leaving, as Back also does. Next keeps
                // it.
                Destroy(GameObject.Find("Sounds"));
                Application.LoadLevel("Main_Menu");
                break;
            case 3:
                KeyValues.Last_Scene = "Scene_1";
                // Reloading with Last_Scene set makes Awake treat the new load as a return to this
                // scene.
                Application.LoadLevel(Application.loadedLevel);
                break;
            default:
                break;
        }
    }
    IEnumerator Open_Anim()
    {

        // The buttons are enabled before they slide out, so they respond while shown.
        GameObject.Find("btn_store").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("btn_home").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("btn_reset").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("btn_capture").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("previous--btn").GetComponent<tk2dButton>().enabled = true;
        
        iTween.MoveTo(GameObject.Find("btn_store"), iTween.Hash("x", -1.16f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.6f));
        iTween.MoveTo(GameObject.Find("btn_home"), iTween.Hash("x", -0.54f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f, "delay", 0.1f));
        iTween.MoveTo(GameObject.Find("previous--btn"), iTween.Hash("y", 2.02f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));
        iTween.MoveTo(GameObject.Find("btn_reset"), iTween.Hash("y", 0.7f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f));
        iTween.MoveTo(GameObject.Find("btn_capture"), iTween.Hash("y", 1.36f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f, "delay", 0.1f));
        // The flag flips as soon as the tweens start, so a quick second tap runs Close_Anim over
        // the open tweens.
        Menu_Is_Open = true;
        yield return new WaitForSeconds(1f);
    }
    IEnumerator Close_Anim()
    {
        // The buttons are disabled first, so they ignore taps while collapsed together at (-1.83,
        // 2.69).
        GameObject.Find("btn_store").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn_home").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn_reset").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("btn_capture").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("previous--btn").GetComponent<tk2dButton>().enabled = false;
        
        iTween.MoveTo(GameObject.Find("btn_store"), iTween.Hash("x", -1.83f, "y", 2.69f, "easeType", iTween.EaseType.linear, "time", 0.6f));
        iTween.MoveTo(GameObject.Find("btn_home"), iTween.Hash("x", -1.83f, "y", 2.69f, "easeType", iTween.EaseType.linear, "time", 0.5f, "delay", 0.1f));
        iTween.MoveTo(GameObject.Find("btn_reset"), iTween.Hash("y", 2.69f, "x", -1.83f, "easeType", iTween.EaseType.linear, "time", 0.5f));
        iTween.MoveTo(GameObject.Find("previous--btn"), iTween.Hash("y", 2.69f, "x", -1.83f, "easeType", iTween.EaseType.linear, "time", 0.5f));
        iTween.MoveTo(GameObject.Find("btn_capture"), iTween.Hash("y", 2.69f, "x", -1.83f, "easeType", iTween.EaseType.linear, "time", 0.5f, "delay", 0.1f));
        Menu_Is_Open = false;
        yield return new WaitForSeconds(1f);
    }
    public void Completion_Sound()
    {
        GameObject.Find("completion_sound").GetComponent<AudioSource>().Play();
    }

    public void Next()
    {
        Application.LoadLevel("Hand_Tone_Selection");
    }
    public void Back()
    {
        Destroy(GameObject.Find("Sounds"));
        Application.LoadLevel("Selection_Spa_Or_Nail_Design");
       
    }

    public void OnVideoAdComplete()
    {
        // This marks the player ad-free, so every showAd check in this scene is skipped
        // afterwards, and it restores the panels Start hid.
        KeyValues.isAdFree = true;
		shelf_buttons.SetActive (true);
		buttons.SetActive (true);
		Rewarded_Video.SetActive (false);
    }

}
