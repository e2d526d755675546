/*
 * Drives one scripted session through EngineHost: it sets the application and screen values,
 * registers the scene builders, loads Splash and then alternates taps with checks. Each
 * EngineHost.Tap runs one frame, and a level a script asks for is loaded at the end of that frame,
 * so a scene change is already visible to the check after the tap. The first check that fails
 * throws, which skips the rest of the session and becomes Main's exit code 1.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part from the Splash scene through one session, printing each
/// tap and scene load, and exits non-zero with the reason when a step does not happen.
/// </summary>
public static class Program
{
    public static int Main()
    {
        try
        {
            // Any exception, from a failed Expect or a missing object, ends the session here with
            // the message printed.
            Play();
            Console.WriteLine("Session complete.");
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("FAILED: " + e.Message);
            return 1;
        }
    }

    static void Play()
    {
        // These values are set before the first scene loads, so scripts that read them in Awake or
        // Start see them.
        Application.identifier = "com.pelderix.example";
        Application.productName = "Nail Salon";
        Screen.width = 480;
        Screen.height = 800;
        Scenes.Register();

        EngineHost.LoadScene("Splash");
        EngineHost.Frame();
        Expect(GameObject.Find("Accept") != null, "the consent buttons show");
        Tap("Accept");
        Expect(ConsoliAds.Instance.userConsent && GoogleMobileAds.Api.MobileAds.AppId != null, "ads start with consent");
        // At 0.02 s a frame this is 260 frames, the time the splash is given before the check for
        // Main_Menu.
        EngineHost.Run(5.2f);
        Expect(Application.loadedLevelName == "Main_Menu", "the splash leads to the main menu");

        Tap("Play");
        Expect(Application.loadedLevelName == "Selection_Spa_Or_Nail_Design", "Play opens the mode selection");
        Tap("Spa");
        Expect(Application.loadedLevelName == "Scene_1", "the spa mode opens the spa table");

        // Each Pick opens one shelf and takes its first item, which Scenes.Shelf always leaves
        // unlocked.
        Pick("btn_shelf_styles", "Style_0");
        Pick("btn_shelf_paints", "Ap_Item_0");
        Pick("btn_shelf_backgrounds", "Bg_Item_0");
        Pick("btn_shelf_rings", "R_Item_0");
        Tap("Ring_2");
        Expect(GameObject.Find("Ring_2").GetComponent<tk2dSprite>().CurrentSpriteName == "ring0_2", "the ring goes on the tapped finger");
        Pick("btn_shelf_gems", "Gem_Item_0");
        Pick("btn_shelf_stickers", "Sticker_Item_0");
        Pick("btn_shelf_polish", "Polish_Item_0");
        Pick("btn_shelf_edge_art", "EdgArt_Item_0");
        Pick("btn_shelf_bracelets", "Brclt_Item_0");
        EngineHost.Frame();
        Expect(GameObject.Find("P1").GetComponent<ParticleSystem>().isPlaying && GameObject.Find("btn_reset").GetComponent<SpriteRenderer>().enabled,
            "all nine categories play the celebration");

        // Gems are locked from index 6 in Scenes.Scene_1, so this is the first locked gem.
        Pick("btn_shelf_gems", "Gem_Item_6");
        Expect(GameObject.Find("tk2dCamera").transform.position.x == -20, "a locked gem shows the store panel");
        // The AppStore here answers every purchase unpaid, so this buy unlocks nothing and the
        // Lock child stays, as the check below expects.
        Tap("unlock_gems");
        Tap("Cross_Button");
        EngineHost.Frame();
        Expect(GameObject.Find("Gem_Item_6").transform.childCount == 1, "the unpaid gems stay locked");
        Expect(GameObject.Find("tk2dCamera").transform.position.x == 0, "Back returns to the table");

        Tap("btn_menu");
        Tap("btn_home");
        Expect(Application.loadedLevelName == "Main_Menu", "home loads the main menu");
        // Errors holds the exceptions EngineHost caught from scripts, which are only logged when
        // they happen.
        Expect(EngineHost.Errors.Count == 0, "no script failed");
    }

    static void Pick(string shelf, string item)
    {
        Tap(shelf);
        Tap(item);
    }

    static void Tap(string name)
    {
        // Find sees only objects active in the hierarchy, so a hidden button fails the check
        // below.
        GameObject o = GameObject.Find(name);
        Expect(o != null, name + " is on screen");
        Console.WriteLine("> tap " + name);
        EngineHost.Tap(o);
    }

    static void Expect(bool happened, string what)
    {
        if (!happened)
            throw new Exception(what + " did not happen");
    }
}
