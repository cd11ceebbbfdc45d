using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class TutorialTests : TestBase
{
    GameScene s;
    GameObject marker;

    /// <summary>The game scene on a first run: the tutorial's hint marker (its animation sets which
    /// hint it opens), the saw the stage generator places, and a two-page hint.</summary>
    void Build()
    {
        PlayerPrefs.SetInt("tutorial", 0);
        s = GameScene.Build(false);
        marker = Prefab("tutoob", typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D), typeof(tutoobj));
        marker.GetComponent<tutoobj>().stoper = true;
        Set(s.tutorial, "tutoob", marker);
        s.wall.nko_obj = Prefab("noko", typeof(SpriteRenderer), typeof(noko));
        s.tutorial.tren[0].tex = new[] { "page one", "page two" };
        s.tutorial.tren[0].img = new[] { new Sprite("p1"), new Sprite("p2") };
        Open("game");
    }

    GameObject ActiveMarker() =>
        ObjectPool.instance.pooledGameObjects.TryGetValue("tutoob", out var l) ? l.FirstOrDefault(g => g.activeInHierarchy) : null;

    // J31: starter runs the tutorial with 100 karma; its sections are built through wall_eta as the player falls;
    // the soul touching a hint marker opens the paged panel with time stopped, the next button
    // pages and, past the last page, closes it with time running; the last section fades, saves
    // "tutorial" = -1 and loads the game for normal play.
    [Fact]
    public void TutorialRunBuildsSectionsOpensHintsAndStartsPlay()
    {
        string loaded = null;
        EngineHost.sceneBuilder = n => loaded = n;
        Build();
        Assert.Equal(100, als.krmnum);
        var panel = Get<Animator>(s.tutorial, "anmi");
        var text = Get<Text>(s.tutorial, "te");
        while (ActiveMarker() == null) EngineHost.Step();

        ActiveMarker().SendMessage("OnTriggerEnter2D", s.soulObj.GetComponent<Collider2D>());
        EngineHost.Step();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Base Layer.tuto_pause", panel.currentState);
        Assert.Equal("page one", text.text);
        Get<Button>(s.tutorial, "r_bt").onClick.Invoke();
        Assert.Equal("page two", text.text);
        Get<Button>(s.tutorial, "r_bt").onClick.Invoke();
        EngineHost.Step();
        Assert.Equal("Base Layer.close", panel.currentState);
        Assert.Equal(1f, Time.timeScale);

        for (int i = 0; i < 60 * 150 && loaded == null; i++) EngineHost.Step();
        Assert.True(s.tutorial.ptn >= 12);
        Assert.Equal(-1, PlayerPrefs.GetInt("tutorial"));
        Assert.Equal("game", loaded);
    }
}
