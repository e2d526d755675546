/*
 * Builds the nail design scenes out of plain named game objects and checks how each screen
 * responds to taps, timed frames and a drag, following the path from hand tone to the final scene.
 * The constructor pairs each scene name with a builder method, so a later Load of that name
 * creates the objects the builder makes, and the tests find them by those names. Most builders
 * make the scene script's object first and hand it to each button along with a message name such
 * as Next or Back. Tests share state through KeyValues and PlayerPrefs, so many set a value before
 * a load and read it back after a tap.
 */
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>
/// The nail design path, jobs 7 to 15, with its scenes built as their scene files would hold them.
/// </summary>
public class NailPathTests : EngineTest
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the registrations are in place before every
    /// test's first Load.
    /// </summary>
    public NailPathTests()
    {
        EngineHost.Register("Hand_Tone_Selection", HandTone);
        // Hand_Selection and Nail_Shape_Selection share Chooser and differ only in script type,
        // button prefix and message.
        EngineHost.Register("Hand_Selection", () => Chooser(typeof(Hand_Selection), "Hand_", "SelectedHand"));
        EngineHost.Register("Hand_Wash", HandWash);
        EngineHost.Register("Nail_Shape_Selection", () => Chooser(typeof(NailShape), "Finger_", "SelectedFinger"));
        EngineHost.Register("Nail_Color", NailColor);
        EngineHost.Register("Nail_Design_And_Edge_Art", NailDesign);
        EngineHost.Register("Rings_Stickers_And_Brclt", Rings);
        EngineHost.Register("Final_Scene", Final);
        EngineHost.Register("Store_Scene", () => Store_Scene());
    }

    /// <summary>
    /// The four tone buttons stand at x = 0, 1, 2 and 3, next to particle systems P1 to P4. The
    /// first test uses those positions to check that a playing particle sits on the tapped button;
    /// for Tone_2 that is x = 2. The hand sprites are blanks named hand0 to hand3, so tone 2 is
    /// expected to show hand2.
    /// </summary>
    static void HandTone()
    {
        GameObject s = Obj("Hand_Tone_Selection", typeof(Hand_Tone_Selection));
        s.GetComponent<Hand_Tone_Selection>().Hand_Sprites = Blanks("hand", 4);
        Obj("Hand", typeof(SpriteRenderer));
        Obj("Win_Sound", typeof(AudioSource));
        Obj("Sounds");
        for (int i = 0; i < 4; i++)
        {
            Obj("P" + (i + 1), typeof(ParticleSystem));
            Button("Tone_" + i, i, s, "Change_Hand_Tone").transform.position = new Vector3(i, -3, 0);
        }
        Button("next", 0, s, "Next");
        Button("Back", 0, s, "Back");
    }

    // Hand choice and nail shape: a title, a spinning back button and four choices.
    static void Chooser(System.Type script, string choice, string message)
    {
        GameObject s = Obj(script.Name, script);
        Obj("Text");
        Obj("brushSmoke", typeof(ParticleSystem));
        Button("BackButton", 0, s, "Back");
        // The choices are numbered 1 to 4 so the tapped number can be read back directly; for
        // example, Hand_3 is expected to set handNumber to 3.
        for (int i = 1; i < 5; i++)
            Button(choice + i, i, s, message);
        AdManager();
    }

    static void HandWash()
    {
        Obj("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        Hand_Wash wash = Obj("Hand_Wash", typeof(Hand_Wash)).GetComponent<Hand_Wash>();
        GameObject s = wash.gameObject;
        wash.HandImages = Blanks("wash_hand", 4);
        wash.WaterImages = Blanks("water", 3);
        wash.Hand = Obj("Hand", typeof(SpriteRenderer));
        // Gives the hand a known first sprite, scene_hand0. A handNumber of 2 replaces it with
        // wash_hand1, at index handNumber - 1, and the out-of-range test expects it to stay.
        wash.Hand.GetComponent<SpriteRenderer>().sprite = Blanks("scene_hand", 1)[0];
        wash.SoapObject = Obj("SoapObject", typeof(SpriteRenderer));
        // Starts away from the origin so the soap tap's move to Vector3.zero can be seen.
        wash.SoapObject.transform.position = new Vector3(2, 2, 0);
        // Starts hidden. The water tap is expected to play its AudioSource, and the wash later
        // destroys the object.
        Obj("WaterObject", typeof(SpriteRenderer), typeof(AudioSource)).GetComponent<SpriteRenderer>().enabled = false;
        Obj("UperLayer");
        Obj("brushSmoke", typeof(ParticleSystem));
        Button("Soap", 0, s, "Soap");
        GameObject water = Button("Water", 0, s, "Water");
        // The water button carries a punchScaleEffect, yet after the tap the test expects it to
        // have no iTween component.
        water.AddComponent<punchScaleEffect>();
        // The hidden Stream child lets the test see the water tap turn the stream on.
        Child(water, "Stream", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
        // Built at (5, 0) so that the expected end position (1.67, -2.79) can only come from the
        // finished wash moving it.
        Button("Next", 0, s, "Next").transform.position = new Vector3(5, 0, 0);
        Button("Back", 0, s, "Back");
        AdManager();
    }

    static void NailColor()
    {
        Nail_Design colour = Obj("Nail_Design", typeof(Nail_Design)).GetComponent<Nail_Design>();
        GameObject s = colour.gameObject;
        // Picking Colour_1 is expected to copy entry 1, (255, 128, 0), into KeyValues.R_G_B_Value
        // and set colorIndex to 1.
        colour.R_G_B_Values = new[] { new Vector3(255, 0, 0), new Vector3(255, 128, 0), new Vector3(0, 0, 255) };
        colour.Btn_ApplyNailColor = Button("Apply", 0, s, "UpperObjects");
        colour.DialogBox = Obj("DialogBox");
        // The Apply tap is expected to bring the dialog from y = 10 down to 0 within a second, and
        // a colour pick sends it back to 10.
        colour.DialogBox.transform.position = new Vector3(0, 10, 0);
        colour.NailPolisher = Obj("NailPolisher");
        for (int i = 0; i < 3; i++)
            Button("Colour_" + i, i, s, "ChangeColor", colour.DialogBox);
        // Only Colour_2 gets a Lock child, so it is the colour the store test taps; after that tap
        // colorIndex is expected to stay at -1.
        Child(GameObject.Find("Colour_2"), "Lock");
        Button("Back", 0, s, "Back");
        AdManager();
    }

    /// <summary>
    /// The five nails are named "0" to "4" and stand at x = 0 to 4, y = 1. Tests tap them by these
    /// names and expect a placed design to take the tapped nail's position. The design, ring and
    /// final scenes all build them, so the chosen colour can be checked on any nail there.
    /// </summary>
    static void Nails()
    {
        for (int i = 0; i < 5; i++)
            Obj("" + i, typeof(SpriteRenderer)).transform.position = new Vector3(i, 1, 0);
    }

    static void NailDesign()
    {
        Nail_Design_And_Edge_Art design = Obj("Nail_Design_And_Edge_Art", typeof(Nail_Design_And_Edge_Art)).GetComponent<Nail_Design_And_Edge_Art>();
        GameObject s = design.gameObject;
        design.PrincessCollection = new tk2dSpriteCollectionData("Princess");
        // The two upper buttons use indexes 100 and 101, apart from the palette items' 1 to 4.
        design.FirstImageObj = Button("Designs", 100, s, "UpperObjects");
        design.SecondImageObj = Button("Edge_Arts", 101, s, "UpperObjects");
        design.DialogBox = Obj("DialogBox");
        design.NextObj = Button("Next", 0, s, "Next");
        Button("Back", 0, s, "Back");
        Nails();
        GameObject prints = Obj("Print_Designs");
        // One design slot per nail: a design placed on nail "2" is expected to appear on
        // Nail_Design_2.
        for (int i = 0; i < 5; i++)
            Child(prints, "Nail_Design_" + i);
        Obj("Place_Edges", typeof(tk2dSprite));
        Obj("Positive_Sound", typeof(AudioSource));
        Obj("Completion_Sound", typeof(AudioSource));
        Obj("brushSmoke", typeof(ParticleSystem));
        GameObject palette = Obj("Nail_Design_Palate");
        // Design buttons are numbered 1 to 4, and each maps to the sprite one lower: Design_3
        // gives ND_2 and Design_1 gives ND_0.
        for (int i = 1; i < 5; i++)
            Button("Design_" + i, i, s, "Btn_NailDesignClicked", palette);
        // Design_4 holds the only Lock in this palette, so it is the design the store test taps.
        Child(GameObject.Find("Design_4"), "Lock");
        Button("Edge_Art_1", 1, s, "Btn_EdgeArtClicked", Obj("Edge_Art_Palate"));
        AdManager();
    }

    static void Rings()
    {
        Obj("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        Rings_Stickers_And_Brclt rings = Obj("Rings_Stickers_And_Brclt", typeof(Rings_Stickers_And_Brclt)).GetComponent<Rings_Stickers_And_Brclt>();
        GameObject s = rings.gameObject;
        rings.PrincessCollection = new tk2dSpriteCollectionData("Princess");
        // The three upper buttons use indexes 100 to 102, clear of the item indexes 0 to 14.
        rings.Btn_Ring = Button("Rings", 100, s, "UpperObjects");
        rings.Btn_Sticker = Button("Stickers", 101, s, "UpperObjects");
        rings.Btn_Brclt = Button("Bracelets", 102, s, "UpperObjects");
        rings.DialogBox = Obj("DialogBox");
        rings.NextObj = Button("Next", 0, s, "Next");
        Button("Back", 0, s, "Back");
        Nails();
        string[] kinds = { "Ring", "Sticker", "Brclt" };
        foreach (string kind in kinds)
        {
            // The ring palette is named Rings_Palate, while the other two follow kind + "_Palate",
            // hence the special case.
            GameObject palette = Obj(kind == "Ring" ? "Rings_Palate" : kind + "_Palate");
            for (int i = 0; i < 15; i++)
            {
                GameObject item = Button("Btn_" + kind + "_" + i, i, s, "Place_Ring_Sticker_Brclt", palette);
                // Items 9 to 14 of each kind start with a Lock child. The unlock test expects
                // that, after Utils.Unlock_Brclt and a reload, Btn_Ring_9 and Btn_Brclt_14 are
                // built without it.
                if (i >= 9)
                    Child(item, "Lock");
            }
        }
        // These targets take the chosen sprite, so Btn_Ring_3 gives R_3 and Btn_Brclt_1 gives G_1.
        // Stickers get new objects instead, named Sticker0, Sticker1 and so on.
        Obj("Ring_Object_Position", typeof(tk2dSprite));
        Obj("Brclt_Object_Position", typeof(tk2dSprite));
        Obj("brushSmoke", typeof(ParticleSystem));
        Obj("Completion_Sound", typeof(AudioSource));
        AdManager();
    }

    static void Final()
    {
        // The home and replay buttons are the only controls, and both tests expect them to leave
        // this scene.
        GameObject s = Obj("Final_Scene", typeof(Final_Scene));
        Button("Home", 0, s, "Home");
        Button("Replay", 0, s, "Replay");
        Obj("brushSmoke", typeof(ParticleSystem));
        Nails();
        AdManager();
    }

    /// <summary>
    /// Taps a palette's upper button and then one of its items, so every pick in the tests follows
    /// a tap on its palette.
    /// </summary>
    static void Place(string palette, string item)
    {
        Tap(palette);
        Tap(item);
    }

    /// <summary>
    /// Tests read the current tk2dSprite name to tell which design, ring, sticker or bracelet was
    /// applied.
    /// </summary>
    static string Sprite(string name)
    {
        return Find(name).GetComponent<tk2dSprite>().CurrentSpriteName;
    }

    [Fact]
    public void Hand_tone_shows_the_chosen_hand_next_opens_the_spa_and_back_drops_the_sounds()
    {
        Load("Hand_Tone_Selection");
        Tap("Tone_2");
        Assert.True(Find("Win_Sound").GetComponent<AudioSource>().isPlaying);
        // Tone_2 was built at x = 2, so this requires one of the four particle systems to be
        // playing at the tapped button's x.
        Assert.Contains(new[] { "P1", "P2", "P3", "P4" }, p => Find(p).GetComponent<ParticleSystem>().isPlaying && Find(p).transform.position.x == 2);
        Assert.Equal(new Vector3(2.41f, 2.53f, 0), Find("next").transform.position);
        Assert.Equal(2, KeyValues.HandIndex);
        Assert.Equal("hand2", Find("Hand").GetComponent<SpriteRenderer>().sprite.name);
        Tap("next");
        Loaded("Spa_Scene");
        // Reloaded because the Next tap moved to Spa_Scene; the Back check needs the tone screen
        // again.
        Load("Hand_Tone_Selection");
        GameObject sounds = Find("Sounds");
        Tap("Back");
        // Uses == instead of Assert.Null because Unity's overloaded equality reports a destroyed
        // object as null, while the C# reference itself stays set.
        Assert.True(sounds == null);
        Loaded("Selection_Spa_Or_Nail_Design");
    }

    [Fact]
    public void Hand_choice_tweens_in_and_a_hand_opens_the_wash()
    {
        StartAds();
        Load("Hand_Selection");
        Assert.Equal(1, GoogleMobileAds.Api.InterstitialAd.Shown);
        // The back button is expected to start a full 360-degree turn and to be back at 0 after
        // five seconds of frames.
        Assert.Equal(360, Find("BackButton").transform.eulerAngles.z);
        EngineHost.Run(5);
        Assert.Equal(3.06f, Find("Text").transform.position.y);
        Assert.Equal(0, Find("BackButton").transform.eulerAngles.z);
        Tap("Hand_3");
        Assert.Equal(3, KeyValues.handNumber);
        Loaded("Hand_Wash");
        Load("Hand_Selection");
        Tap("BackButton");
        Loaded("Selection_Spa_Or_Nail_Design");
    }

    [Fact]
    public void Hand_wash_soaps_then_washes_the_hand_clean()
    {
        // Hand number 2 selects index 1 of the four wash images, the blank named wash_hand1.
        KeyValues.handNumber = 2;
        Load("Hand_Wash");
        Assert.Equal("wash_hand1", Find("Hand").GetComponent<SpriteRenderer>().sprite.name);
        Tap("Soap");
        GameObject soap = Find("SoapObject"), water = Find("Water");
        Assert.Equal(Vector3.zero, soap.transform.position);
        Tap("Water");
        Assert.True(Find("WaterObject").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("Stream").GetComponent<SpriteRenderer>().enabled);
        Assert.Null(water.GetComponent<iTween>());
        // After 1.1 seconds the water is expected to show its second image and the soap to be at
        // 0.7 alpha. Two seconds later the fade ends at 0, the water and upper layer are gone, and
        // Next has moved in.
        EngineHost.Run(1.1f);
        Assert.Equal("water1", Find("WaterObject").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0.7f, soap.GetComponent<SpriteRenderer>().color.a);
        EngineHost.Run(2);
        Assert.Equal(0, soap.GetComponent<SpriteRenderer>().color.a);
        Assert.Null(Find("WaterObject"));
        Assert.Null(Find("UperLayer"));
        Assert.True(Find("brushSmoke").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Vector3(1.67f, -2.79f, 0), Find("Next").transform.position);
        Tap("Next");
        Loaded("Clean_Nails");
    }

    [Fact]
    public void A_hand_number_outside_one_to_four_leaves_the_scene_hand()
    {
        // The four wash images cover hand numbers 1 to 4, and for 5 the test expects the hand to
        // keep scene_hand0 from the builder.
        KeyValues.handNumber = 5;
        Load("Hand_Wash");
        Assert.Equal("scene_hand0", Find("Hand").GetComponent<SpriteRenderer>().sprite.name);
        Tap("Back");
        Loaded("Hand_Selection");
    }

    [Fact]
    public void Nail_shape_plays_smoke_and_any_finger_opens_the_colours()
    {
        Load("Nail_Shape_Selection");
        Assert.True(Find("brushSmoke").GetComponent<ParticleSystem>().isPlaying);
        // One second of frames is expected to bring the title to y = 3.06, the same height the
        // hand choice screen reaches.
        EngineHost.Run(1);
        Assert.Equal(3.06f, Find("Text").transform.position.y);
        Tap("Finger_4");
        Loaded("Nail_Color");
        Load("Nail_Shape_Selection");
        Tap("BackButton");
        Loaded("Selection_Spa_Or_Nail_Design");
    }

    [Fact]
    public void Nail_colour_dialog_saves_an_open_colour_and_brings_the_polisher_back()
    {
        Load("Nail_Color");
        Tap("Apply");
        // Apply is expected to be disabled while the dialog is open and enabled again once a
        // colour is picked.
        Assert.False(Find("Apply").GetComponent<tk2dButton>().enabled);
        EngineHost.Run(1);
        Assert.Equal(0, Find("DialogBox").transform.position.y);
        Tap("Colour_1");
        Assert.Equal(1, KeyValues.colorIndex);
        Assert.Equal(new Vector3(255, 128, 0), KeyValues.R_G_B_Value);
        Assert.True(Find("Apply").GetComponent<tk2dButton>().enabled);
        EngineHost.Run(1);
        Assert.Equal(10, Find("DialogBox").transform.position.y);
        Assert.Equal(1.74f, Find("NailPolisher").transform.position.x);
        Tap("Back");
        Loaded("Nail_Shape_Selection");
    }

    [Fact]
    public void Locked_colours_designs_and_rings_lead_to_the_store_change_nothing_and_its_back_returns()
    {
        // The spa table's store panel leaves Last_Scene as "Store_Scene" when it closes.
        Load("Scene_1");
        Tap("btn_menu");
        Tap("btn_store");
        Tap("Cross_Button");
        Load("Nail_Color");
        // Each locked pick below is expected to load Store_Scene without recording anything:
        // colorIndex stays -1, the design item stays 0 and Task_1 stays false. Cross_Button then
        // returns to the screen the pick came from.
        Tap("Colour_2");
        Loaded("Store_Scene");
        Assert.Equal(-1, KeyValues.colorIndex);
        Tap("Cross_Button");
        Loaded("Nail_Color");
        Load("Nail_Design_And_Edge_Art");
        Tap("Design_4");
        Loaded("Store_Scene");
        Assert.Equal(0, Nail_Design_And_Edge_Art.NailDesign_ItemName);
        Tap("Cross_Button");
        Loaded("Nail_Design_And_Edge_Art");
        Load("Rings_Stickers_And_Brclt");
        Place("Rings", "Btn_Ring_9");
        Loaded("Store_Scene");
        Assert.False(KeyValues.Task_1);
        Tap("Cross_Button");
        Loaded("Rings_Stickers_And_Brclt");
    }

    [Fact]
    public void Nail_design_goes_on_the_tapped_nail_and_edge_art_shows_next_which_keeps_both()
    {
        KeyValues.R_G_B_Value = new Vector3(255, 0, 0);
        Load("Nail_Design_And_Edge_Art");
        // A red value of 255 is expected as a colour channel of 1 on nail "3", while the alpha
        // stays at 255.
        Assert.Equal(new Color(1, 0, 0, 255), Find("3").GetComponent<SpriteRenderer>().color);
        Tap("Designs");
        EngineHost.Run(1);
        Assert.Equal(-0.31f, Find("Nail_Design_Palate").transform.position.y);
        Tap("Design_3");
        Tap("2");
        GameObject placed = Find("Nail_Design_2");
        Assert.Equal("ND_2", Sprite("Nail_Design_2"));
        // The placed design is expected at sort order 4 and half scale, on nail "2"'s position;
        // the edge art below it uses order 3.
        Assert.Equal(4, placed.GetComponent<tk2dSprite>().SortingOrder);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), placed.transform.localScale);
        Assert.Equal(Find("2").transform.position, placed.transform.position);
        Place("Edge_Arts", "Edge_Art_1");
        Assert.True(Find("brushSmoke").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(3, Find("Place_Edges").GetComponent<tk2dSprite>().SortingOrder);
        // After 1.5 seconds, with a design and an edge art in place, Next is expected to have slid
        // to x = 1.96.
        EngineHost.Run(1.5f);
        Assert.Equal(1.96f, Find("Next").transform.position.x);
        GameObject prints = Find("Print_Designs"), edges = Find("Place_Edges");
        Tap("Next");
        Loaded("Rings_Stickers_And_Brclt");
        // Unity's implicit bool conversion is false for destroyed objects, so this checks that
        // both survived the load of the ring scene.
        Assert.True(prints && edges);
    }

    [Fact]
    public void A_second_tap_on_a_nail_only_swaps_the_design_and_back_removes_the_kept_designs()
    {
        Load("Nail_Design_And_Edge_Art");
        Tap("Design_3");
        Tap("2");
        GameObject placed = Find("Nail_Design_2");
        // Changed by hand so the second tap can be shown to keep the scale rather than resetting
        // it to 0.5.
        placed.transform.localScale = Vector3.one;
        Tap("Design_1");
        Tap("2");
        // The second tap used Design_1, so the slot is expected to show ND_0, one below the button
        // number.
        Assert.Equal("ND_0", Sprite("Nail_Design_2"));
        Assert.Equal(Vector3.one, placed.transform.localScale);
        GameObject prints = Find("Print_Designs"), edges = Find("Place_Edges");
        // Both objects are marked to survive scene loads, so their removal after Back must come
        // from the scene's own code rather than from the scene change.
        Object.DontDestroyOnLoad(prints);
        Object.DontDestroyOnLoad(edges);
        Tap("Back");
        Loaded("Nail_Color");
        Assert.True(prints == null && edges == null);
    }

    [Fact]
    public void Rings_stickers_and_bracelets_are_placed_and_next_keeps_them()
    {
        KeyValues.R_G_B_Value = new Vector3(0, 0, 255);
        // Set true before the load so the test can show that the scene clears it on start.
        KeyValues.Task_1 = true;
        Load("Rings_Stickers_And_Brclt");
        Assert.False(KeyValues.Task_1);
        // Blue 255 is expected as channel 1 of nail "0", the same conversion as red in the design
        // test.
        Assert.Equal(new Color(0, 0, 1, 255), Find("0").GetComponent<SpriteRenderer>().color);
        Tap("Rings");
        EngineHost.Run(1);
        Assert.Equal(0.17f, Find("Rings_Palate").transform.position.y);
        Tap("Btn_Ring_3");
        Assert.Equal("R_3", Sprite("Ring_Object_Position"));
        Place("Stickers", "Btn_Sticker_2");
        // The first sticker is created as Sticker0 and takes Sticker_2 from item 2.
        GameObject sticker = Find("Sticker0");
        Assert.Equal("Sticker_2", Sprite("Sticker0"));
        Place("Bracelets", "Btn_Brclt_1");
        Assert.Equal("G_1", Sprite("Brclt_Object_Position"));
        Assert.True(Find("brushSmoke").GetComponent<ParticleSystem>().isPlaying);
        EngineHost.Run(1.5f);
        // Next moves in only after a ring, a sticker and a bracelet are all placed; the following
        // test leaves out the bracelet and expects Next to stay.
        Assert.Equal(1.96f, Find("Next").transform.position.x);
        GameObject ring = Find("Ring_Object_Position"), bracelet = Find("Brclt_Object_Position");
        Tap("Next");
        Loaded("Final_Scene");
        Assert.True(sticker && ring && bracelet);
    }

    [Fact]
    public void Next_waits_for_all_three_each_sticker_is_new_and_back_removes_the_placed_ones()
    {
        Load("Rings_Stickers_And_Brclt");
        Place("Stickers", "Btn_Sticker_0");
        Place("Stickers", "Btn_Sticker_1");
        Place("Rings", "Btn_Ring_0");
        // Two stickers and a ring but no bracelet, so no smoke and no Next are expected.
        Assert.False(Find("brushSmoke").GetComponent<ParticleSystem>().isPlaying);
        EngineHost.Run(1.5f);
        Assert.NotEqual(1.96f, Find("Next").transform.position.x);
        GameObject[] placed = { Find("Sticker0"), Find("Sticker1"), Find("Ring_Object_Position") };
        Assert.Equal("Sticker_1", Sprite("Sticker1"));
        foreach (GameObject o in placed)
            Object.DontDestroyOnLoad(o);
        Tap("Back");
        Loaded("Nail_Design_And_Edge_Art");
        Assert.All(placed, o => Assert.True(o == null));
    }

    [Fact]
    public void Bracelet_items_nine_to_fourteen_unlock_only_when_stored_false()
    {
        Load("Rings_Stickers_And_Brclt");
        // Without an unlock, sticker item 9 is expected to keep its Lock child.
        Assert.Equal(1, Find("Btn_Sticker_9").transform.childCount);
        Utils.Unlock_Brclt();
        Load("Rings_Stickers_And_Brclt");
        Assert.Equal(0, Find("Btn_Ring_9").transform.childCount);
        Assert.Equal(0, Find("Btn_Brclt_14").transform.childCount);
    }

    [Fact]
    public void A_placed_sticker_follows_the_pointer_while_dragged()
    {
        Load("Rings_Stickers_And_Brclt");
        Place("Stickers", "Btn_Sticker_0");
        GameObject sticker = Find("Sticker0");
        sticker.transform.position = new Vector3(1, 1, 0);
        // The pointer moves by (-60, -200) pixels, and the sticker is expected to move from (1, 1)
        // to (0.4, -1). That is one hundredth of the pointer's movement on each axis.
        EngineHost.Drag(sticker, new Vector3(350, 500, 0), new Vector3(290, 300, 0));
        Assert.Equal(0.4f, sticker.transform.position.x, 3);
        Assert.Equal(-1, sticker.transform.position.y, 3);
    }

    [Fact]
    public void Final_scene_tints_the_nails_and_home_and_replay_start_over()
    {
        KeyValues.R_G_B_Value = new Vector3(255, 0, 0);
        // A Sticker0 kept across loads, as the rings screen's Next leaves one; Home is expected to
        // destroy it.
        GameObject kept = Obj("Sticker0");
        Object.DontDestroyOnLoad(kept);
        Load("Final_Scene");
        Assert.True(Find("brushSmoke").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Color(1, 0, 0, 255), Find("4").GetComponent<SpriteRenderer>().color);
        Tap("Home");
        Assert.Equal(1, KeyValues.GameCycle);
        Loaded("Main_Menu");
        Assert.True(kept == null);
        Load("Final_Scene");
        Tap("Replay");
        // GameCycle reads 1 after Home and 2 after the later Replay, with no reset expected
        // between the two loads.
        Assert.Equal(2, KeyValues.GameCycle);
        Loaded("Selection_Spa_Or_Nail_Design");
    }
}
