using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
    [Fact]
    public void Splash_slides_the_depth_mask_then_loads_the_main_menu()
    {
        EngineHost.LoadScene("Splash");
        GameObject mask = Find("DepthMask");
        EngineHost.Run(4.9f);
        Assert.Equal("Splash", Application.loadedLevelName);
        EngineHost.Run(0.2f);
        Assert.Equal("Main_Menu", Application.loadedLevelName);
        Assert.Equal(7, mask.transform.position.x);
    }
}
