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
        var go = s.wall.darker;
        var d = go.GetComponent<darkline>();
        go.SetActive(true);

        EngineHost.Run(1f);
        Assert.InRange(als.dark_y, 0.01f, 1f);
        Assert.StartsWith("! ", Get<TextMesh>(d, "tex").text);
        EngineHost.Run(15f);
        Assert.Equal(2f, als.dark_y);
        Assert.Equal(0f, als.plrhp);
        Assert.Equal(s.cam.transform.position.y + 10f - 2f + 0.64f, go.transform.position.y, 3);
    }

    // J33: a torch the soul touches lights up and pushes the darkness back once; a lantern turtle
    // an attack hits does the same, only while unlit.
    [Fact]
    public void TorchesAndLanternTurtlesPushTheDarknessBack()
    {
        var s = StageScene.Still();
        var torch = ObjectPool.instance.GetGameObject(s.wall.trch_obj, Vector3.zero, Quaternion.identity).GetComponent<torch>();
        var pf = StageScene.Enemy(typeof(lgt_turtle));
        Add<enemy_hp>(pf).mnb = pf.GetComponent<lgt_turtle>();
        var turtle = ObjectPool.instance.GetGameObject(pf, Vector3.zero, Quaternion.identity).GetComponent<lgt_turtle>();
        EngineHost.Step(2);
        als.dark_y = 1f;

        var soul = s.soulObj.GetComponent<CircleCollider2D>();
        torch.SendMessage("OnTriggerEnter2D", soul);
        torch.SendMessage("OnTriggerEnter2D", soul);
        Assert.True(torch.lig.enabled);
        Assert.Equal(0.8f, als.dark_y, 3);

        HitScene.Hit(turtle.gameObject, "atk", "atk");
        HitScene.Hit(turtle.gameObject, "atk", "atk");
        Assert.True(turtle.lig.enabled);
        Assert.Equal(0.6f, als.dark_y, 3);
        Assert.Empty(EngineHost.errors);
    }

    // J33: the shadow setting (als.shd 0 on, -1 off) picks the sprite's material; out of low-spec
    // mode (als.karui 0, which nothing in src sets otherwise) lights and materials stay.
    [Fact]
    public void ShadowSettingPicksTheMaterialAndLightsStayOutsideLowSpec()
    {
        als.shd = 0;
        var on = Obj("shadowed", null, typeof(SpriteRenderer), typeof(materialcahnger));
        var lamp = Obj("lamp", null, typeof(Light), typeof(SpriteRenderer), typeof(light_removwe), typeof(mtrlchanger));
        Open("game");
        EngineHost.Step(1);
        als.shd = -1;
        var off = Obj("plain", null, typeof(SpriteRenderer), typeof(materialcahnger));
        Open("game");
        EngineHost.Step(1);

        Assert.Equal("sht", on.GetComponent<SpriteRenderer>().material.name);
        Assert.Equal("nrm", off.GetComponent<SpriteRenderer>().material.name);
        Assert.NotNull(lamp.GetComponent<Light>());
        Assert.Null(lamp.GetComponent<SpriteRenderer>().material);
    }
}
