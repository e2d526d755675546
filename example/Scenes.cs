/*
 * Builds by hand the objects of the four scenes the session visits, each as a builder that
 * EngineHost.LoadScene calls after clearing the previous scene. Obj, Child and Button make plain
 * objects, parented objects and tk2dButton objects aimed at a receiver with a message name and an
 * integer itemName. Because LoadScene holds every Awake until its builder returns, a builder can
 * make objects in any order and still set script fields before their Awake runs. Scene_1 adds nine
 * item shelves through Shelf and places a store panel beside the table, and every scene ends with
 * its own ad manager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes the start visits, as their scene files would hold them: only the objects that the
/// scripts look up, with blank art. Shelves, trays and items are tk2dButtons aimed at their script.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The names must match the levels scripts ask to load; a name with no builder loads as an
        // empty scene.
        EngineHost.Register("Splash", Splash);
        EngineHost.Register("Main_Menu", Main_Menu);
        EngineHost.Register("Selection_Spa_Or_Nail_Design", Selection_Spa_Or_Nail_Design);
        EngineHost.Register("Scene_1", Scene_1);
    }

    public static GameObject Obj(string name, params Type[] components)
    {
        // The object joins EngineHost's list at once, with a Transform as its first component.
        return new GameObject(name, components);
    }

    public static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject o = new GameObject(name, components);
        // SetParent keeps the world position, so a child made at the origin stays at the origin.
        // Under the tray at y -4.52, an item gets local y 4.52.
        o.transform.SetParent(parent.transform);
        return o;
    }

    /// <summary>
    /// With parent null the button stays a root object, which the next scene load destroys.
    /// </summary>
    public static GameObject Button(string name, int itemName, GameObject target, string message, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
            o.transform.SetParent(parent.transform);
        tk2dButton button = o.AddComponent<tk2dButton>();
        button.itemName = itemName;
        button.targetObject = target;
        button.messageName = message;
        // The button sends messageName to targetObject, and itemName is the value that tells items
        // sharing one message apart.
        button.isObjSent = true;
        return o;
    }

    public static Sprite[] Blanks(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Each sprite is a 1x1 blank named by index: Blanks("hand", 4) gives hand0 to hand3.
            sprites[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
            sprites[i].name = name + i;
        }
        return sprites;
    }

    // Every scene holds the ad manager; the first one kept removes the later copies.
    public static void AdManager()
    {
        AdmobMediationManager ads = Obj("AdmobMediationManager", typeof(AdmobMediationManager)).GetComponent<AdmobMediationManager>();
        ads.AppID = "ca-app-pub-0000000000000000~0000000000";
        ads.BannerID = "ca-app-pub-0000000000000000/0000000001";
        ads.BigBannerID = "ca-app-pub-0000000000000000/0000000002";
        ads.InterestitialID = "ca-app-pub-0000000000000000/0000000003";
        ads.RewardedID = "ca-app-pub-0000000000000000/0000000004";
        // Each scene build makes a fresh manager with these values, so they hold whichever copy is
        // kept.
        ads.adDelayInDays = 0;
    }

    public static void Splash()
    {
        // Only the name is needed; the object has no components besides its Transform.
        Obj("DepthMask");
        Obj("Splash", typeof(Splash));
        GameObject consent = Obj("Consent", typeof(Consent));
        Consent c = consent.GetComponent<Consent>();
        // Text and Heading are children of Consent, so hiding Consent hides them too.
        c.mText = Child(consent, "Text", typeof(Text)).GetComponent<Text>();
        c.Heading = Child(consent, "Heading", typeof(Text)).GetComponent<Text>();
        c.AcceptButton = Button("Accept", 0, consent, "ConsentAccepted", consent);
        c.DeclineButton = Button("Decline", 0, consent, "ConsentDeclined", consent);
        c.PrivacyPolicyButton = Button("Privacy_Policy", 0, consent, "PrivacyPolicy", consent);
        // The three buttons start inactive, so Find misses them until a script calls
        // SetActive(true) on them.
        c.AcceptButton.SetActive(false);
        c.DeclineButton.SetActive(false);
        c.PrivacyPolicyButton.SetActive(false);
        // LockInApps is made here, in the first scene the session loads.
        Obj("LockInApps", typeof(LockInApps));
        AdManager();
    }

    public static void Main_Menu()
    {
        GameObject menu = Obj("Main_Menu", typeof(Main_Menu));
        // These menu buttons have no parent, and each one sends its own message to the menu
        // script.
        Button("Play", 0, menu, "PlayBtn");
        Button("More_Fun", 0, menu, "MoreFunBtn");
        Button("Store", 0, menu, "StoreBtn");
        Button("Restore", 0, menu, "Restore");
        AdManager();
    }

    public static void Selection_Spa_Or_Nail_Design()
    {
        GameObject selection = Obj("Selection_Spa_Or_Nail_Design", typeof(Selection_Spa_Or_Nail_Design));
        // completion_sound sits under a Sounds parent.
        Child(Obj("Sounds"), "completion_sound", typeof(AudioSource));
        // Spa and Nail_Design send the same message and differ only by itemName, 0 and 1.
        Button("Spa", 0, selection, "Spa_Or_Nail_Design");
        Button("Nail_Design", 1, selection, "Spa_Or_Nail_Design");
        Button("Back", 0, selection, "Back");
        AdManager();
    }

    /// <summary>
    /// One shelf a category: its button, its tray (named by the button's buttonDownSprite) holding
    /// the items, the locked ones with a lock child, and the undo button.
    /// </summary>
    static void Shelf(Scene_1 spa, string shelf, string message, string item, int lockedFrom, int count, int undo)
    {
        // The tray is placed before its items are parented, so every item keeps world y 0 and
        // local y 4.52. For Shelf(spa, "btn_shelf_styles", "Nail_Style", "Style_", 2, 4, 12), the
        // tray holds Style_0 to Style_3, Style_2 and Style_3 get Lock children, and Style_Undo
        // gets itemName 12.
        GameObject tray = Obj("Tray_" + shelf);
        tray.transform.position = new Vector3(0, -4.52f, 0);
        // The shelf button names its tray through buttonDownSprite, so "Tray_btn_shelf_styles" is
        // how that shelf finds its tray.
        Button(shelf, 0, spa.gameObject, "Shelf_Object_Clicked", spa.shelf_buttons).GetComponent<tk2dButton>().buttonDownSprite = tray.name;
        for (int i = 0; i < count; i++)
        {
            GameObject o = Button(item + i, i, spa.gameObject, message, tray);
            // Items from lockedFrom on get a single Lock child, which is why Program reads a
            // childCount of 1 as still locked.
            if (i >= lockedFrom)
                Child(o, "Lock");
        }
        // The undo button sends the category's message too, with the undo value as its itemName.
        Button(item + "Undo", undo, spa.gameObject, message, tray);
    }

    public static void Scene_1()
    {
        // The camera starts at x 0. Program reads this x to tell the table, at 0, from the store
        // panel, at -20.
        Obj("tk2dCamera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        Scene_1 spa = Obj("Scene_1", typeof(Scene_1)).GetComponent<Scene_1>();
        GameObject s = spa.gameObject;
        spa.Hands = Blanks("hand", 4);
        spa.BackGrounds = Blanks("bg", 13);
        spa.buttons = Obj("buttons");
        spa.shelf_buttons = Obj("shelf_buttons");
        spa.Rewarded_Video = Obj("Rewarded_Video");
        // Rewarded_Video starts inactive, so Find misses it until a script activates it.
        spa.Rewarded_Video.SetActive(false);
        spa.Ring_TapHere = Obj("Ring_TapHere");
        Obj("hand_full", typeof(SpriteRenderer));
        Obj("Bg", typeof(SpriteRenderer));
        Obj("Shelf_tray", typeof(SpriteRenderer)).transform.position = new Vector3(0, -4.5f, 0);
        Obj("Scrolls");
        Obj("Clone_Objects");
        Obj("Nail_Style_Shine", typeof(tk2dSprite));
        foreach (string n in new[] { "Nail_Style", "Auto_Paint", "Polish_Color", "Edge_Art", "Brclt", "Gem_Selected", "Sticker" })
            Obj(n, typeof(MeshRenderer), typeof(BoxCollider), typeof(tk2dSprite)).GetComponent<MeshRenderer>().enabled = false;
        for (int i = 1; i < 5; i++)
            Obj("P" + i, typeof(ParticleSystem));
        for (int f = 0; f < 5; f++)
        {
            // Fingers Ring_0 to Ring_4 carry their index as itemName. Program taps Ring_2 after
            // picking ring 0 and expects sprite "ring0_2".
            GameObject finger = Button("Ring_" + f, f, s, "Finger_Tapped");
            finger.AddComponent<tk2dSprite>();
            finger.AddComponent<MeshRenderer>().enabled = false;
        }
        Shelf(spa, "btn_shelf_styles", "Nail_Style", "Style_", 2, 4, 12);
        Shelf(spa, "btn_shelf_paints", "Auto_Paint", "Ap_Item_", 6, 11, 12);
        Shelf(spa, "btn_shelf_backgrounds", "Set_BackGround", "Bg_Item_", 7, 13, 12);
        Shelf(spa, "btn_shelf_rings", "Place_Ring", "R_Item_", 8, 13, 13);
        Shelf(spa, "btn_shelf_gems", "Gem_Selected", "Gem_Item_", 6, 11, 12);
        Shelf(spa, "btn_shelf_stickers", "Set_Stickers", "Sticker_Item_", 6, 11, 12);
        Shelf(spa, "btn_shelf_polish", "Polish_Nail", "Polish_Item_", 8, 13, 13);
        Shelf(spa, "btn_shelf_edge_art", "Edge_Art", "EdgArt_Item_", 6, 9, 12);
        Shelf(spa, "btn_shelf_bracelets", "Brclt", "Brclt_Item_", 6, 9, 12);

        // The menu opens from btn_menu; its buttons wait disabled until it does.
        Button("btn_menu", 0, s, "btn_Options", spa.buttons);
        string[] options = { "btn_store", "btn_home", "btn_reset", "btn_capture" };
        for (int i = 0; i < options.Length; i++)
            Button(options[i], i + 1, s, "btn_Options", spa.buttons).GetComponent<tk2dButton>().enabled = false;
        Button("previous--btn", 0, s, "Back", spa.buttons).GetComponent<tk2dButton>().enabled = false;
        // The renderer starts off; Program expects it enabled once all nine categories are done.
        GameObject.Find("btn_reset").AddComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("btn_capture").AddComponent<SpriteRenderer>().enabled = false;
        Button("Next", 0, s, "Next", spa.buttons);

        // The store panel stands beside the table, at x -20.
        Store_Scene().transform.position = new Vector3(-20, 0, 0);
        AdManager();
    }

    // The store panel, on the spa table or as the Store_Scene level that other scenes load.
    public static GameObject Store_Scene()
    {
        GameObject panel = Obj("Store_Panel", typeof(Store_Scene));
        // The sound is a child of the panel, so it moves with the panel to x -20.
        Child(panel, "Click_Sound", typeof(AudioSource));
        string[] unlocks = { "unlock_all", "unlock_gems", "unlock_nail_paints", "unlock_nail_stickers", "unlock_nail_types",
            "unlock_rings", "unlock_backgrounds", "unlock_brclt", "unlock_edge_arts", "unlock_polish_color" };
        foreach (string u in unlocks)
            Button(u, 0, panel, u, panel);
        // Cross_Button sends Back, and Program expects it to return the camera to x 0.
        Button("Cross_Button", 0, panel, "Back", panel);
        return panel;
    }
}
