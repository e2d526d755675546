/*
 * Tests for screen scaling, input, sprite colours, tween effects, dialog movement, scene loading
 * and stored flags. Each fact builds objects with Scenes.Obj, advances time with EngineHost.Run or
 * Frame, then checks transforms, colours, PlayerPrefs or the loaded scene.
 */
using UnityEngine;
using Xunit;

public class UtilityTests : EngineTest
{
    [Fact]
    public void Utils_scale_to_the_screen_read_the_back_key_and_buy_everything()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        // On a 1080 by 1920 screen, 240 maps to 540 and 400 maps to 960, which is half of each
        // dimension.
        Assert.Equal(540, Utils.getX(240));
        Assert.Equal(960, Utils.getY(400));
        Assert.Equal(540, Utils.percX(240));
        Assert.Equal(960, Utils.percY(400));
        EngineHost.PressKey(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        FirstLaunch();
        Utils.Buy_All();
        // GetBool defaults to true here, so this passes only if Buy_All has stored every unlock
        // key as false.
        Assert.All(UnlockKeys, key => Assert.False(PlayerPrefsX.GetBool(key, true)));
    }

    [Fact]
    public void Sprite_colours_come_from_the_palette_and_other_numbers_leave_the_colour()
    {
        tk2dSprite sprite = Scenes.Obj("Sprite", typeof(tk2dSprite)).GetComponent<tk2dSprite>();
        Utils.setSpriteColor(sprite, 3);
        Assert.Equal(new Color(189 / 255f, 0, 6 / 255f), sprite.color);
        // Palette index 15 leaves the colour set by index 3 in place, so the sprite must keep that
        // earlier colour.
        Utils.setSpriteColor(sprite, 15);
        Assert.Equal(new Color(189 / 255f, 0, 6 / 255f), sprite.color);
    }

    [Fact]
    public void Zoom_modifier_scales_to_the_values_and_back_again()
    {
        GameObject o = Scenes.Obj("Zoomed");
        // The scale reaches (2, 3, 1) after one second and returns to one after a second more.
        Utils.ZoomInOutModifier(o, 1, 2, 3, 1);
        EngineHost.Run(1);
        Assert.Equal(new Vector3(2, 3, 1), o.transform.localScale);
        EngineHost.Run(1);
        Assert.Equal(Vector3.one, o.transform.localScale);
    }

    [Fact]
    public void General_functions_move_dialogs_and_buttons_and_load_the_next_and_last_scenes()
    {
        GameObject box = Scenes.Obj("Box");
        box.transform.position = new Vector3(3, 10, 0);
        GeneralFunctions.Open_Dialog_Box("Box");
        // Halfway through the run, x is 1.5, half of the 3 it starts at; a second in total brings
        // the box to the origin.
        EngineHost.Run(0.5f);
        Assert.Equal(1.5f, box.transform.position.x);
        EngineHost.Run(0.5f);
        Assert.Equal(Vector3.zero, box.transform.position);
        GeneralFunctions.Close_Dialog_Box("Box");
        EngineHost.Run(1);
        Assert.Equal(new Vector3(0, 10, 0), box.transform.position);
        // Hiding ends at (10, 0, 0). Unhiding returns the box to zero within 0.2 seconds.
        GeneralFunctions.Hide_Buttons("Box");
        EngineHost.Run(1);
        Assert.Equal(new Vector3(10, 0, 0), box.transform.position);
        GeneralFunctions.UnHide_Buttons("Box");
        EngineHost.Run(0.2f);
        Assert.Equal(Vector3.zero, box.transform.position);
        KeyValues.Next_Scene = "Spa_Scene";
        GeneralFunctions.Next();
        // A single frame is enough for Next to load the scene named in KeyValues.Next_Scene; Back
        // does the same with Last_Scene.
        EngineHost.Frame();
        Loaded("Spa_Scene");
        KeyValues.Last_Scene = "Clean_Nails";
        GeneralFunctions.Back();
        EngineHost.Frame();
        Loaded("Clean_Nails");
    }

    [Fact]
    public void Rotatory_effect_turns_waits_and_turns_back()
    {
        RotatoryEffect effect = Scenes.Obj("Turning", typeof(RotatoryEffect)).GetComponent<RotatoryEffect>();
        effect.angle = 30;
        effect.time = 1;
        effect.Delay = 0.5f;
        effect.angleAxis = "z";
        // 1.6 seconds covers the 0.5 second delay plus the one second turn. By 3.1 seconds the
        // angle is back at zero.
        EngineHost.Run(1.6f);
        Assert.Equal(30, effect.transform.eulerAngles.z);
        EngineHost.Run(1.5f);
        Assert.Equal(0, effect.transform.eulerAngles.z);
    }

    [Fact]
    public void Football_effect_tilts_then_spins_at_its_speed()
    {
        footballEffect ball = Scenes.Obj("Ball", typeof(footballEffect)).GetComponent<footballEffect>();
        ball.speed = 100;
        EngineHost.Run(1);
        // After one second at speed 100, z must equal -93 to two decimal places.
        Assert.Equal(5 - 98, ball.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void Punch_scale_punches_only_the_positive_axes()
    {
        GameObject punched = Scenes.Obj("Punched", typeof(punchScaleEffect));
        punched.GetComponent<punchScaleEffect>().scaleY = 0;
        punchScaleEffect still = Scenes.Obj("Still", typeof(punchScaleEffect)).GetComponent<punchScaleEffect>();
        still.scaleX = 0;
        still.scaleY = -1;
        // Only x is punched, reaching 1.3. The object with no positive scale gets no iTween at
        // all.
        EngineHost.Run(0.77f);
        Assert.Equal(1.3f, punched.transform.localScale.x, 3);
        Assert.Equal(1, punched.transform.localScale.y);
        Assert.Null(still.GetComponent<iTween>());
    }

    [Fact]
    public void Player_prefs_booleans_are_one_and_zero_with_a_default_only_for_a_missing_key()
    {
        Assert.True(PlayerPrefsX.GetBool("Missing", true));
        PlayerPrefsX.SetBool("Flag", false);
        // Flags are stored as the ints 1 and 0, and the default applies only to a key that was
        // never set.
        Assert.Equal(0, PlayerPrefs.GetInt("Flag"));
        Assert.False(PlayerPrefsX.GetBool("Flag", true));
        PlayerPrefsX.SetBool("Flag", true);
        Assert.Equal(1, PlayerPrefs.GetInt("Flag"));
        Assert.True(PlayerPrefsX.GetBool("Flag"));
    }

    [Fact]
    public void Egg_painting_starts_with_the_tk2d_camera()
    {
        Scenes.Obj("tk2dCamera", typeof(Camera));
        Scenes.Obj("Egg_Painting", typeof(GamePlay_EggPainting));
        // This fact has no assertion and passes if the first frame runs without throwing.
        EngineHost.Frame();
    }
}
