using System;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the game with the start's scenes registered, and fails if a
/// script threw on the way.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        EngineHost.Reset();
        Application.identifier = "com.pelderix.example";
        Scenes.Register();
    }

    public void Dispose()
    {
        Assert.Empty(EngineHost.Errors);
    }

    // In KeyValues' order, which is also Store_Scene's product order from 1.
    protected static readonly string[] UnlockKeys = { KeyValues.Unlock_Gems, KeyValues.Unlock_Nail_Paints, KeyValues.Unlock_Nail_Stickers,
        KeyValues.Unlock_Nail_Types, KeyValues.Unlock_Rings, KeyValues.Unlock_BackGrounds, KeyValues.Unlock_Brclt, KeyValues.Unlock_Edge_Art,
        KeyValues.Unlock_Polish_Color };

    // The game's first launch, which writes every item as locked.
    protected static void FirstLaunch()
    {
        Scenes.Obj("LockInApps", typeof(LockInApps));
        EngineHost.Frame();
    }

    // An ad manager kept across scenes, initialised as the consent screen does.
    protected static AdmobMediationManager StartAds(bool consent = true)
    {
        Scenes.AdManager();
        AdmobMediationManager.Instance.initilaizeAds(consent);
        return AdmobMediationManager.Instance;
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static void Tap(string name)
    {
        GameObject o = GameObject.Find(name);
        Assert.True(o != null, name + " is not on screen");
        EngineHost.Tap(o);
    }

    protected static void Loaded(string scene)
    {
        Assert.Equal(scene, Application.loadedLevelName);
    }

    // Loads the scene and runs its first frame.
    protected static void Load(string scene)
    {
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
    }
}
