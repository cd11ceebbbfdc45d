/*
 * Drives a game run to zero HP, then checks that go_panel saves the run into PlayerPrefs and
 * counts the results up on screen. ScreenScene supplies the game; the test adds record and
 * go_panel, wiring go_panel to that record before the scene opens.
 */
using UnityEngine;
using Xunit;
using static SceneKit;

public class ResultTests : TestBase
{
    static void Tap()
    {
        // A tap is a mouse-0 release followed by one frame, so the results screen sees it.
        Input.ReleaseMouse(0, Vector3.zero);
        EngineHost.Step();
    }

    // J28: HP at 0 ends the run and opens the results; Recorded saves the run onto the bests and
    // totals (record.recording counts the death); Acter counts the results up and taps skip to the
    // totals; "ret" after death reloads the game at once.
    [Fact]
    public void DeathOpensTheResultsSavesTheRunAndCountsUp()
    {
        PlayerPrefs.SetInt("karma", 1000);
        PlayerPrefs.SetInt("kills", 50);
        PlayerPrefs.SetInt("maxdst", 10);
        var s = ScreenScene.Build();
        var rec = s.system.AddComponent<record>();
        var panel = Obj("go_panel", null, typeof(RectTransform), typeof(CanvasGroup));
        var go = panel.AddComponent<go_panel>();
        Set(go, "rec", rec);
        go.cvg = panel.GetComponent<CanvasGroup>();
        Art(go);
        Open("game");
        EngineHost.Step(2);
        string loaded = null;
        // Records the scene name instead of building it, so the reload after "ret" can be checked.
        EngineHost.sceneBuilder = n => loaded = n;

        als.krmnum = 120; als.kills[0] = 3; als.kills[7] = 4; als.maxcb = 12; als.lvl = 2;
        als.plrhp = 0;
        EngineHost.Step(2);
        Assert.True(s.player.ovani.GetBool("open"));
        Assert.False(s.soulObj.activeSelf);
        Assert.False(s.player.paub.interactable);
        als.dstc = 257;

        go.Recorded();
        // The 1000 saved plus the run's 120 gives 1120; kills keeps its best of 50 against the
        // run's 3 + 4 = 7, which becomes allkills.
        Assert.Equal(1120, PlayerPrefs.GetInt("karma"));
        Assert.Equal(50, PlayerPrefs.GetInt("kills"));
        Assert.Equal(7, PlayerPrefs.GetInt("allkills"));
        Assert.Equal(257, PlayerPrefs.GetInt("maxdst"));
        Assert.Equal(12, PlayerPrefs.GetInt("macombb"));
        Assert.Equal(2, PlayerPrefs.GetInt("maxlv"));
        Assert.Equal(1, PlayerPrefs.GetInt("death"));

        go.Strtrec();
        panel.SendMessage("Acter");
        EngineHost.Step(20);
        Assert.Equal("100 < 1020", go.tes[0].text);
        Assert.Equal("0m", go.tes[1].text);
        Tap(); Tap(); Tap();
        Assert.Equal("257m", go.tes[1].text);
        Assert.Equal("7", go.tes[2].text);
        Assert.True(go.cvg.interactable);
        // Left to run, the karma count reaches the saved total of 1120.
        EngineHost.Step(120);
        Assert.Equal("1120", go.tes[0].text);

        UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonUp("ret");
        EngineHost.Run(1.2f);
        Assert.Equal("game", loaded);
        Assert.Empty(EngineHost.errors);
    }
}
