/*
 * Builds the nail painting and store screens from plain named objects and checks the spa table,
 * the painting screen, both store screens and the purchase flow. Unlocks are PlayerPrefs flags
 * where true means locked, and FirstLaunch sets all of them. Locked picks move the table camera to
 * the store panel and record Scene_1 as the scene to return to, and each store button asks
 * AppStore for one product. A purchase clears its flag once AppStore.AnswerPaidInThisTest has been
 * called, and leaves it set otherwise. The table is expected to drop the Lock children a frame
 * after the panel is closed.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>
/// The spa table, nail painting, the store screens and purchases, jobs 16 to 20.
/// </summary>
public class SpaTableTests : EngineTest
{
    /// <summary>
    /// Holds the first, free item of each of the nine categories. Tapping all nine is expected to
    /// show the reset button and play the P1 and P4 particles.
    /// </summary>
    static readonly string[] FreeItems = { "Style_0", "Ap_Item_0", "Bg_Item_0", "R_Item_0", "Gem_Item_0", "Sticker_Item_0", "Polish_Item_0", "EdgArt_Item_0", "Brclt_Item_0" };

    public SpaTableTests()
    {
        EngineHost.Register("Scene_2", Scene_2);
        EngineHost.Register("Store", Store);
    }

    static void Scene_2()
    {
        Obj("tk2dCamera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        Scene_2 painting = Obj("Scene_2", typeof(Scene_2)).GetComponent<Scene_2>();
        GameObject s = painting.gameObject;
        // Blanks named nail_style0 to nail_style3. A Selected_Nail_style of 2 is expected to show
        // nail_style1, one lower.
        painting.Nail_Styles = Blanks("nail_style", 4);
        painting.Clown_Obj = Obj("Clown_Obj");
        Obj("Nail_Style", typeof(SpriteRenderer), typeof(Collider2D));
        Obj("Mask", typeof(Collider2D)).transform.position = new Vector3(5, 5, 0);
        Obj("Shelf_tray");
        Obj("screenshot", typeof(SpriteRenderer));
        Obj("Placed_Objects");
        foreach (string n in new[] { "Gem_Selected", "Paint_On_Finger", "Sticker", "Polish_Color" })
            Obj(n, typeof(MeshRenderer), typeof(BoxCollider), typeof(tk2dSprite)).GetComponent<MeshRenderer>().enabled = false;
        GameObject tray = Obj("Tray");
        // Starts at y = -4.52, and a shelf tap is expected to raise it to -1.96 within half a
        // second.
        tray.transform.position = new Vector3(0, -4.52f, 0);
        for (int i = 0; i < 4; i++)
            Button("Shelf_" + i, i, s, "Shelf_Object_Clicked").GetComponent<tk2dButton>().buttonDownSprite = "Tray";
        Button("Gem_0", 0, s, "Gem_Selected", tray);
        Button("Paint_1", 1, s, "Auto_Paint", tray);
        Button("Sticker_0", 0, s, "Set_Stickers", tray);
        Button("Polish_3", 3, s, "Polish_Nail", tray);
        // Polish_9 is the only locked pick, so tapping it is expected to load Store_Scene.
        Child(Button("Polish_9", 9, s, "Polish_Nail", tray), "Lock");
        Button("Back", 0, s, "Back");
    }

    static void Store()
    {
        GameObject s = Obj("Store", typeof(Store));
        // Each button's message is its own name. The store test then expects five product ids,
        // asked in the order the buttons were tapped.
        foreach (string b in new[] { "Buy_All", "Unlock_Diamonities_Stickers", "Unlock_Nail_Colors", "Unlock_Brclt", "Unlock_Edge_Arts" })
            Button(b, 0, s, b);
        AdManager();
    }

    static float Y(string name)
    {
        // Vertical position of a named object, used for the tray heights.
        return Find(name).transform.position.y;
    }

    static bool Shown(string name)
    {
        // Whether a named object's MeshRenderer is on, which the undo checks use to tell shown
        // from hidden.
        return Find(name).GetComponent<MeshRenderer>().enabled;
    }

    [Fact]
    public void Spa_table_starts_with_the_chosen_hand_the_camera_home_unlocked_items_open_and_an_ad()
    {
        StartAds();
        FirstLaunch();
        // FirstLaunch locks everything and Unlock_Rings opens only the rings, so ring 8 is
        // expected without a Lock while gem 6 keeps its own.
        Utils.Unlock_Rings();
        KeyValues.HandIndex = 3;
        Load("Scene_1");
        Assert.Equal("hand3", Find("hand_full").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(0, 0, -10), Find("tk2dCamera").transform.position);
        Assert.Equal(0, Find("R_Item_8").transform.childCount);
        Assert.Equal(1, Find("Gem_Item_6").transform.childCount);
        Assert.Equal(1, InterstitialAd.Shown);
        Tap("Next");
        Loaded("Hand_Tone_Selection");
    }

    [Fact]
    public void A_shelf_tap_raises_its_tray_and_lowers_the_last_and_a_second_tap_lowers_it()
    {
        Load("Scene_1");
        GameObject tapHere = Find("Scene_1").GetComponent<Scene_1>().Ring_TapHere;
        Tap("btn_shelf_gems");
        EngineHost.Run(0.5f);
        // Half a second lets the tray reach y = -2 while Shelf_tray rises to -2.5. Opening another
        // shelf lowers the previous tray to -4.52 and shows the ring hint again, and a second tap
        // on the open shelf lowers it.
        Assert.Equal(-2f, Y("Tray_btn_shelf_gems"));
        Assert.Equal(-2.5f, Y("Shelf_tray"));
        Assert.False(tapHere.activeSelf);
        Tap("btn_shelf_rings");
        EngineHost.Run(0.5f);
        Assert.Equal(-4.52f, Y("Tray_btn_shelf_gems"));
        Assert.Equal(-2f, Y("Tray_btn_shelf_rings"));
        Assert.True(tapHere.activeSelf);
        Tap("btn_shelf_rings");
        EngineHost.Run(0.5f);
        Assert.Equal(-4.52f, Y("Tray_btn_shelf_rings"));
        Assert.Equal(-4.5f, Y("Shelf_tray"));
        Tap("btn_shelf_rings");
        EngineHost.Run(0.5f);
        Assert.Equal(-2f, Y("Tray_btn_shelf_rings"));
    }

    [Fact]
    public void Undo_buttons_take_back_the_newest_pick()
    {
        Load("Scene_1");
        Transform clones = Find("Clone_Objects").transform;
        Tap("Gem_Item_0");
        Tap("Gem_Item_1");
        GameObject newest = clones.GetChild(1).gameObject;
        Assert.Equal("gem_1", newest.GetComponent<tk2dSprite>().CurrentSpriteName);
        Tap("Gem_Item_Undo");
        Assert.True(newest == null);
        Assert.Equal(1, clones.childCount);
        // From one gem clone left: the sticker makes two, its undo makes one, a gem undo makes
        // zero, and a second gem undo on the empty set is expected to change nothing.
        Tap("Sticker_Item_0");
        Tap("Sticker_Item_Undo");
        Tap("Gem_Item_Undo");
        Tap("Gem_Item_Undo");
        Assert.Equal(0, clones.childCount);
        Tap("R_Item_0");
        Tap("Ring_1");
        Tap("R_Item_2");
        Tap("Ring_3");
        // Ring_3 takes ring item 2's sprite at position 3, ring2_3. Undo is expected to hide it
        // and leave Ring_1 shown.
        Assert.Equal("ring2_3", Find("Ring_3").GetComponent<tk2dSprite>().CurrentSpriteName);
        Tap("R_Item_Undo");
        Assert.False(Shown("Ring_3"));
        Assert.True(Shown("Ring_1"));
        Tap("Bg_Item_0");
        Assert.Equal("bg0", Find("Bg").GetComponent<SpriteRenderer>().sprite.name);
        Tap("Bg_Item_Undo");
        // Undoing the background is expected to bring back bg1, the sprite shown before bg0 was
        // picked.
        Assert.Equal("bg1", Find("Bg").GetComponent<SpriteRenderer>().sprite.name);
        Tap("Polish_Item_2");
        Assert.Equal("nail_style1_clr2", Find("Polish_Color").GetComponent<tk2dSprite>().CurrentSpriteName);
        Tap("Polish_Item_Undo");
        Assert.False(Shown("Polish_Color"));
        Assert.True(Shown("Nail_Style"));
    }

    [Fact]
    public void A_locked_pick_moves_to_the_store_and_all_nine_categories_celebrate_once()
    {
        FirstLaunch();
        Load("Scene_1");
        Tap("Polish_Item_8");
        // Polish item 8 is locked after FirstLaunch, so the tap moves the camera to the store
        // panel at x = -20 and no polish is shown.
        Assert.Equal(-20, Find("tk2dCamera").transform.position.x);
        Assert.Equal("Scene_1", KeyValues.Last_Scene);
        Assert.False(Shown("Polish_Color"));
        Tap("btn_shelf_bracelets");
        foreach (string item in FreeItems)
            Tap(item);
        SpriteRenderer reset = Find("btn_reset").GetComponent<SpriteRenderer>();
        Assert.True(reset.enabled);
        Assert.True(Find("P1").GetComponent<ParticleSystem>().isPlaying && Find("P4").GetComponent<ParticleSystem>().isPlaying);
        // Hidden by hand so a second showing can be detected. Repicking the other eight leaves it
        // hidden, while Style_0 shows it again.
        reset.enabled = false;
        for (int i = 1; i < FreeItems.Length; i++)
            Tap(FreeItems[i]);
        Assert.False(reset.enabled);
        Tap(FreeItems[0]);
        Assert.True(reset.enabled);
    }

    [Fact]
    public void Menu_opens_and_closes_its_buttons_and_its_options_go_to_the_store_reload_and_home()
    {
        Load("Scene_1");
        GameObject table = Find("Scene_1");
        Tap("btn_menu");
        Assert.True(Find("btn_home").GetComponent<tk2dButton>().enabled);
        Tap("btn_menu");
        Assert.False(Find("btn_home").GetComponent<tk2dButton>().enabled);
        Tap("btn_menu");
        Tap("btn_store");
        Assert.Equal(-20, Find("tk2dCamera").transform.position.x);
        Tap("btn_reset");
        // The reset destroys the old table object as Scene_1 reloads, and Last_Scene stays
        // Scene_1.
        Assert.True(table == null);
        Loaded("Scene_1");
        Assert.Equal("Scene_1", KeyValues.Last_Scene);
        Tap("btn_menu");
        Tap("btn_home");
        Loaded("Main_Menu");
        Load("Scene_1");
        Tap("btn_menu");
        Tap("previous--btn");
        Loaded("Selection_Spa_Or_Nail_Design");
    }

    [Fact]
    public void A_finished_video_makes_the_game_ad_free_and_brings_the_buttons_back()
    {
        // Scene number 3 is expected to hide the table buttons and offer the rewarded video
        // instead.
        KeyValues.scene_Number = 3;
        Load("Scene_1");
        Scene_1 table = Find("Scene_1").GetComponent<Scene_1>();
        Assert.False(table.buttons.activeSelf);
        Assert.True(table.Rewarded_Video.activeSelf);
        table.OnVideoAdComplete();
        Assert.True(KeyValues.isAdFree);
        Assert.True(table.buttons.activeSelf && table.shelf_buttons.activeSelf);
        Assert.False(table.Rewarded_Video.activeSelf);
    }

    [Fact]
    public void Nail_painting_draws_with_the_mask_and_a_polish_pick_captures_the_screen()
    {
        KeyValues.Selected_Nail_style = 2;
        Load("Scene_2");
        Assert.Equal("nail_style1", Find("Nail_Style").GetComponent<SpriteRenderer>().sprite.name);
        Tap("Shelf_2");
        // Shelf 2 is expected to set the Thick mask, capture a 480 by 800 screenshot into the
        // screenshot sprite and raise the tray.
        Assert.Equal("Thick", KeyValues.Depth_Mask_Style);
        Sprite shot = Find("screenshot").GetComponent<SpriteRenderer>().sprite;
        Assert.Equal(new[] { 480f, 800f }, new[] { shot.rect.width, shot.rect.height });
        EngineHost.Run(0.5f);
        Assert.Equal(-1.96f, Y("Tray"));
        // Holding the mouse at (240, 400) for two frames adds two children under Clown_Obj, and
        // releasing it adds none.
        EngineHost.Mouse(new Vector3(240, 400, 0), true, false);
        EngineHost.Frame();
        EngineHost.Frame();
        Assert.Equal(2, Find("Clown_Obj").transform.childCount);
        EngineHost.Mouse(new Vector3(240, 400, 0), false, true);
        EngineHost.Frame();
        EngineHost.Frame();
        Assert.Equal(2, Find("Clown_Obj").transform.childCount);
        Tap("Polish_3");
        EngineHost.Frame();
        // The polish pick is expected to clear the drawn children and replace the screenshot. The
        // old sprite is destroyed, so its implicit bool conversion is false.
        Assert.Equal(0, Find("Clown_Obj").transform.childCount);
        Assert.NotSame(shot, Find("screenshot").GetComponent<SpriteRenderer>().sprite);
        Assert.False(shot);
        Assert.Equal("nailstyle2_clr3", Find("Polish_Color").GetComponent<tk2dSprite>().CurrentSpriteName);
    }

    [Fact]
    public void Nail_painting_picks_apply_a_locked_one_opens_the_store_and_back_keeps_the_placed_objects()
    {
        Load("Scene_2");
        Tap("Shelf_3");
        Assert.Equal("Thin", KeyValues.Depth_Mask_Style);
        Tap("Shelf_0");
        // Shelf_0 is expected to clear the mask style to null.
        Assert.Null(KeyValues.Depth_Mask_Style);
        Tap("Gem_0");
        Assert.Equal("gem_0", Find("Gem_Selected").GetComponent<tk2dSprite>().CurrentSpriteName);
        Tap("Paint_1");
        Assert.Equal("nailstyle1_paint1", Find("Paint_On_Finger").GetComponent<tk2dSprite>().CurrentSpriteName);
        Tap("Sticker_0");
        GameObject placed = Find("Placed_Objects");
        // The sticker pick adds a child to Placed_Objects whose sprite name is "1".
        Assert.Equal("1", placed.transform.GetChild(0).GetComponent<tk2dSprite>().CurrentSpriteName);
        Tap("Back");
        Loaded("Scene_1");
        // Placed_Objects is expected to survive the move back to Scene_1.
        Assert.True(placed);
        Load("Scene_2");
        Tap("Polish_9");
        Loaded("Store_Scene");
    }

    [Fact]
    public void Store_screen_shows_an_ad_and_its_five_buttons_buy_in_its_own_order()
    {
        StartAds();
        Load("Store");
        Assert.Equal(1, InterstitialAd.Shown);
        foreach (string b in new[] { "Buy_All", "Unlock_Diamonities_Stickers", "Unlock_Nail_Colors", "Unlock_Brclt", "Unlock_Edge_Arts" })
            Tap(b);
        // The products follow tap order rather than the button names, so Unlock_Brclt asks for
        // unlock_nail_stickers and Unlock_Edge_Arts for unlock_nail_types.
        Assert.Equal(new[] { "unlock_all", "unlock_gems", "unlock_nail_paints", "unlock_nail_stickers", "unlock_nail_types" }, AppStore.Asked);
    }

    [Fact]
    public void Store_panel_buttons_click_and_buy_in_order_and_back_elsewhere_reloads_the_last_scene()
    {
        Load("Scene_1");
        // The panel's buttons are named after their product ids, and each tap is expected to ask
        // for that id, in tap order.
        string[] unlocks = { "unlock_all", "unlock_gems", "unlock_nail_paints", "unlock_nail_stickers", "unlock_nail_types",
            "unlock_rings", "unlock_backgrounds", "unlock_brclt", "unlock_edge_arts", "unlock_polish_color" };
        foreach (string u in unlocks)
            Tap(u);
        Assert.Equal(unlocks, AppStore.Asked);
        Assert.True(Find("Click_Sound").GetComponent<AudioSource>().isPlaying);
        // With Last_Scene pointing elsewhere, the close button is expected to load that scene
        // rather than stay on the table.
        KeyValues.Last_Scene = "Nail_Color";
        Tap("Cross_Button");
        Loaded("Nail_Color");
    }

    [Fact]
    public void An_unpaid_purchase_leaves_the_rings_locked()
    {
        FirstLaunch();
        Load("Scene_1");
        Tap("R_Item_8");
        Tap("unlock_rings");
        // Without a paid answer the ring flag stays true (locked), and a frame after closing, the
        // Lock child is still there.
        Assert.True(PlayerPrefsX.GetBool(KeyValues.Unlock_Rings));
        Tap("Cross_Button");
        EngineHost.Frame();
        Assert.Equal(1, Find("R_Item_8").transform.childCount);
    }

    [Fact]
    public void Paid_purchases_unlock_their_items_each_time_the_player_returns_to_the_table()
    {
        FirstLaunch();
        Load("Scene_1");
        // Purchases from here on count as paid.
        AppStore.AnswerPaidInThisTest();
        // The second Back re-runs the lock pass over the rings that the first one opened.
        foreach (string item in new[] { "R_Item_8", "Gem_Item_6" })
        {
            Tap(item);
            Tap(item == "R_Item_8" ? "unlock_rings" : "unlock_gems");
            Tap("Cross_Button");
            // Closing returns the camera to the table at x = 0, and one frame later the bought
            // item has lost its Lock.
            Assert.Equal(0, Find("tk2dCamera").transform.position.x);
            EngineHost.Frame();
            Assert.Equal(0, Find(item).transform.childCount);
        }
        Assert.Equal(0, Find("R_Item_8").transform.childCount);
        // No polish product was bought, so polish item 8 keeps its Lock.
        Assert.Equal(1, Find("Polish_Item_8").transform.childCount);
        // Closing the panel without buying runs it again.
        Tap("btn_menu");
        Tap("btn_store");
        Tap("Cross_Button");
        EngineHost.Frame();
    }

    [Fact]
    public void Each_paid_product_unlocks_only_its_own_items_and_product_zero_unlocks_all()
    {
        FirstLaunch();
        AppStore.AnswerPaidInThisTest();
        // Product i clears UnlockKeys[i - 1] and leaves UnlockKeys[i] set; for example,
        // BuyInapp(1) clears only the first key. The guard skips the next-key check for the last
        // product, where index i would run past the array.
        for (int i = 1; i <= UnlockKeys.Length; i++)
        {
            Purchaser.Instance.BuyInapp(i);
            Assert.False(PlayerPrefsX.GetBool(UnlockKeys[i - 1]));
            if (i < UnlockKeys.Length)
                Assert.True(PlayerPrefsX.GetBool(UnlockKeys[i]));
        }
        FirstLaunch();
        // Product 0 is expected to clear every flag in UnlockKeys.
        Purchaser.Instance.BuyInapp(0);
        Assert.All(UnlockKeys, key => Assert.False(PlayerPrefsX.GetBool(key)));
    }
}
