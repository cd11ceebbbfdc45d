using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class EndingTests : TestBase
{
    BossScene b;
    string loaded;
    int Stage => Get<int>(b.end, "ptn");

    static void Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) EngineHost.Step();
        Assert.True(done());
    }

    /// <summary>The boss falls with the given upgrade total saved; the soul then walks the ending
    /// from its first choice through the coffin's lid to the score screen and the last stage.</summary>
    void PlayToLastStage(int upgrades)
    {
        PlayerPrefs.SetInt("tutorial", -1);
        PlayerPrefs.SetInt("sc_0", upgrades);
        b = BossScene.Build(hp: 2);
        EngineHost.sceneBuilder = n => loaded = n;
        EngineHost.Step(2);
        b.KillBoss();
        BossScene.Touch(b.startCol, b.s.soulObj);
        Until(() => Stage == 4, 20);
        Assert.Matches("^\\$[0-9a-z]{12}$", b.s.heat.tem.text);
        Until(() => Stage == 6, 10);
        BossScene.Touch(b.lidCol, b.s.soulObj);
        Until(() => Stage == 10, 70);
        Assert.True(Get<GameObject>(b.end, "scoreact").activeSelf);
        EngineHost.Run(6.5f);
        Input.ReleaseMouse(0, Vector3.zero);
        Until(() => Stage == 12, 5);
    }

    // J30: after the boss with every upgrade bought (45 or more), the run records "trueend"; the
    // ending's stages play through (the HUD's bug effect scrambling the heat gauge), then end_anot
    // and endanim play and end by loading the menu.
    [Fact]
    public void TrueEndingPlaysThroughAndEndsInTheMenu()
    {
        PlayToLastStage(45);
        Assert.Equal(1, PlayerPrefs.GetInt("trueend"));
        Assert.True(b.anot.gameObject.activeSelf);
        EngineHost.Run(2f);
        Assert.StartsWith("sss", b.anui.GetComponent<SpriteRenderer>().sprite.name);
        Until(() => loaded == "menu", 90);
    }

    // J30, below 45 upgrades: no "trueend"; the last stage shows the closing screen, whose menu
    // button (Menu()) loads the menu.
    [Fact]
    public void PlainEndingShowsTheClosingScreenWhoseButtonLoadsTheMenu()
    {
        PlayToLastStage(0);
        Assert.Equal(0, PlayerPrefs.GetInt("trueend"));
        Assert.True(Get<GameObject>(b.end, "fins").activeSelf);
        b.end.Menu();
        Until(() => loaded == "menu", 2);
    }
}
