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

    // Loads the scene and runs its first frame.
    protected static void Load(string scene)
    {
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
    }
}
