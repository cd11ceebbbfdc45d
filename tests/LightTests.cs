using UnityEngine;
using Xunit;
using static SceneKit;

public class LightTests : TestBase
{
    // J33: the darkness line creeps toward the player each frame, shows the distance left, and at
    // full depth (dark_y 2) takes the player's HP.
    [Fact]
    public void DarknessCreepsAndKillsAtFullDepth()
    {
        var s = StageScene.Still();
        var go = new GameObject("darkline");
        go.SetActive(false);
        var d = go.AddComponent<darkline>();
        d.cam = s.cam.transform;
        d.adb = 10f;
        Art(d);
        go.SetActive(true);

        EngineHost.Run(1f);
        Assert.InRange(als.dark_y, 0.01f, 1f);
        Assert.StartsWith("! ", Get<TextMesh>(d, "tex").text);
        EngineHost.Run(15f);
        Assert.Equal(2f, als.dark_y);
        Assert.Equal(0f, als.plrhp);
        Assert.Equal(s.cam.transform.position.y + 10f - 2f + 0.64f, go.transform.position.y, 3);
    }
}
