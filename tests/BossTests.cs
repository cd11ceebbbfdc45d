using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class BossTests : TestBase
{
    // J29: the player's touch resets the map and stops the music; the sign's animation brings the
    // boss, which plays its track and runs its patterns (lasers, cannon, reflect dive, enemy calls
    // through eb_insty, missiles); soul and attack hits cost HP with a hit stop, half HP changes
    // the body, and at 0 it dies, saves "boss_defeated", records the run, and touching the wreck
    // sets the ending's camera end and brings the ending backdrop.
    [Fact]
    public void BossFightsLosesHpChangesAtHalfAndDiesIntoTheEnding()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        var b = BossScene.Build(hp: 8);
        var music = b.s.bgm.GetComponent<AudioSource>();
        var laz = Get<GameObject[]>(b.bm, "laz");
        var body = Get<GameObject>(b.bm, "hontai");
        EngineHost.Step(2);
        BossScene.Touch(b.trigger, b.s.playerObj);
        Assert.False(music.isPlaying);
        b.sign.bossap();
        Assert.True(music.isPlaying);
        Assert.Equal("bgm5", music.clip.name);

        bool laser = false; float dive = 0;
        var spawned = new System.Collections.Generic.HashSet<string>();
        var patterns = new[] { "bullet", "missile", "ene_pop", b.s.enemies.ene[33].prf.name };
        // The patterns are drawn at random: play on until each has come, for at most 90 s.
        for (int i = 0; i < 60 * 90 && (i < 60 * 40 || patterns.Any(k => !spawned.Contains(k))); i++)
        {
            EngineHost.Step();
            laser |= laz[0].activeSelf;
            dive = Mathf.Max(dive, body.transform.localPosition.y);
            spawned.UnionWith(ObjectPool.instance.pooledGameObjects.Keys);
        }
        Assert.True(laser);
        Assert.True(dive > 2f);
        Assert.All(patterns, k => Assert.Contains(k, spawned));

        b.Hit(b.s.soulObj);
        EngineHost.Step();
        Assert.Equal(0f, Time.timeScale);
        EngineHost.Run(1.5f);
        Assert.Equal(1f, Time.timeScale);
        b.Hit(b.s.blazePrefab);
        EngineHost.Run(1.5f);
        Assert.Equal(6, Get<int>(b.bm, "hp"));
        for (int i = 0; i < 2; i++) { b.Hit(b.s.soulObj); EngineHost.Run(1.5f); }
        Assert.True(Get<GameObject[]>(b.bm, "hands")[0].activeSelf);
        Assert.Same(b.bm.body_2, body.GetComponent<SpriteRenderer>().sprite);

        als.bsapr = true; // the boss alert came: the distance holds
        als.dstc = 1234;
        while (Get<int>(b.bm, "hp") > 0) { b.Hit(b.s.soulObj); EngineHost.Run(1.5f); }
        Assert.Equal(1, PlayerPrefs.GetInt("boss_defeated"));
        Assert.Equal(1, PlayerPrefs.GetInt("alive"));
        Assert.Equal(1234, PlayerPrefs.GetInt("maxdst"));
        Assert.Equal("1234m", b.gog.tes[1].text);
        Assert.False(laz[0].activeSelf);

        EngineHost.Run(8f);
        b.Hit(b.s.soulObj);
        EngineHost.Run(3.5f);
        Assert.True(b.souko.activeInHierarchy);
        EngineHost.Run(15f);
        Assert.Equal(als.endposi, Camera.main.transform.position.y, 3);
    }
}
