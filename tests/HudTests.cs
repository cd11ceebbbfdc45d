using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class HudTests : TestBase
{
    // J22: the HUD shows distance, HP text and bar, karma, chain, heat with its LOW text, time and
    // the ammo icons from als as they change.
    [Fact]
    public void TheHudFollowsAls()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build(false);
        var kg = Add<karma_guage>(Child(s.hud, "karma", typeof(RectTransform)));
        var kg2 = Add<karma_guage_2>(Child(s.hud, "karma2", typeof(RectTransform)));
        kg2.gahc = s.heat;
        kg2.sksel = s.skills;
        Open("game");
        EngineHost.Run(2);
        als.plrhp = 5;
        als.krmnum = 23;
        als.combo = 3;
        als.ctime = 1;
        als.sp = 0.5f;
        EngineHost.Run(0.5f);

        var u = s.uitexs;
        Assert.EndsWith("m", u.dt.text);
        Assert.InRange(float.Parse(u.dt.text.TrimEnd('m')), als.dstc - 1, als.dstc); // a frame behind the fall
        Assert.True(als.dstc > 0);
        Assert.Equal("5/6", u.te[0].text);
        Assert.Equal(615.1f * 5 / 6, u.guage.sizeDelta.x, 3);
        Assert.Equal("23", u.kr.text);
        Assert.Equal("3", u.ch.text);
        Assert.Equal("chain 3", kg.ch.text);
        Assert.Equal("¥5/6", kg2.hpt.text);
        Assert.Equal(als.ctime, kg.ch_g.fillAmount);
        Assert.StartsWith("05", s.heat.tex.text);
        Assert.InRange(s.heat.img_rct.sizeDelta.x, 615.1f * (1 - als.sp / als.spmax) - 2, 615.1f * (1 - als.sp / als.spmax) + 2);
        Assert.StartsWith("00:02:", s.timer.GetComponent<Text>().text);
        Assert.Equal(5, s.ammo.cont.transform.childCount);

        als.sp = als.spmax;
        EngineHost.Step(2);
        Assert.Equal("LOW BLAZE!", s.heat.tex.text);
        Assert.Equal("empty", kg.tex.text);

        // Spending once more than the five rounds, then refilling, shows a round again.
        s.ammo.use_b = Prefab("use_b", typeof(RectTransform));
        for (int i = 0; i < 6; i++) s.ammo.GuageDowner();
        s.ammo.GuageUpper();
        Assert.Equal(1, als.blt_n);
        Assert.Equal(1f, s.ammo.img[0].color.a);
        Assert.Empty(EngineHost.errors);
    }

    // At 1 HP the HP text flickers red; the lagging bar's colour must not paint over it
    // (uitexs.cs:119).
    [Fact]
    public void LowHpTextFlickersRed()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build();
        EngineHost.Step(2);
        als.plrhp = 1;
        EngineHost.Step(1);
        Assert.Equal(214f / 255f, s.uitexs.te[0].color.r, 4);
    }

    // A retry loads the game scene again: the ammo starts again at five rounds and five icons
    // (guage_actkarma.cs:24).
    [Fact]
    public void ARetryStartsAgainWithFiveRounds()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        GameScene.Build();
        EngineHost.Step(2);
        GameScene again = null;
        EngineHost.sceneBuilder = n => again = GameScene.Build();
        UnityEngine.SceneManagement.SceneManager.LoadScene("game");
        EngineHost.Step(2);
        Assert.Equal(5, als.blt_n);
        Assert.Equal(5, again.ammo.cont.transform.childCount);
    }
}
