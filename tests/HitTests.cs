using UnityEngine;
using Xunit;
using static SceneKit;
using static HitScene;

public class HitTests : TestBase
{
    // J21: an attack that takes an enemy's HP to 0 counts the kill, raises the combo, sends the
    // enemy back to the pool and spawns its karma stones, which the player's pickup circle draws
    // in and whose karma reaches als on touching the player.
    [Fact]
    public void AttackKillCountsComboAndDropsKarmaStones()
    {
        var s = StageScene.Still();
        s.enemies.ene[0].tribe = 1;
        s.enemies.ene[0].karma = 7;
        s.enemies.krmst_big = Stone("krmst_big", 5);
        s.enemies.krmst = Stone("krmst", 1);
        var enemy = Enemy(3).gameObject;
        als.akp = 3; als.ap = 0; als.combo = 0; als.lvl = 0; als.krmnum = 0;

        Hit(enemy, "atk", "blaze");

        Assert.Equal(1, als.kills[0]);
        Assert.Equal(1f, als.combo);
        Assert.False(enemy.activeSelf);
        var pool = ObjectPool.instance.pooledGameObjects;
        Assert.Equal(2, pool["krmst_big"].Count);   // karma 7 + 3 for the attack kill: 10 / 5 big stones
        var stone = pool["krmst_big"][0];
        EngineHost.Step(30);
        Hit(stone, "itmcrl", "circle");
        var d0 = Vector3.Distance(stone.transform.position, s.playerObj.transform.position);
        EngineHost.Step(10);
        Assert.True(Vector3.Distance(stone.transform.position, s.playerObj.transform.position) < d0 - 0.3f);
        stone.SendMessage("OnTriggerEnter2D", s.playerObj.GetComponent<BoxCollider2D>());
        Assert.Equal(5, als.krmnum);
        Assert.False(stone.activeSelf);
        Assert.Empty(EngineHost.errors);
    }

    // Damage by attack kind: tkl 3+ap (5+ap on ice, then the ice breaks for 3+ap more), uturibi
    // and hadow 2, bubble barrier and boxbreak 1, any other attack akp+ap; blaze_ice freezes the
    // enemy in an ice block that stops its behaviour and thaws after 3 s for 3+ap.
    [Fact]
    public void DamageByAttackKindAndFreezing()
    {
        StageScene.Still();
        var hp = Enemy(100);
        var bat = hp.GetComponent<bat>();
        als.akp = 3; als.ap = 1; als.lvl = 0;
        Hit(hp.gameObject, "eneactiver", "eneactiver");

        int[] after = { 96, 94, 92, 91, 90, 86 };
        string[] kinds = { "tkl", "uturibi", "hadow", "bubble_barrier", "boxbreak", "blaze" };
        for (int i = 0; i < kinds.Length; i++)
        {
            Hit(hp.gameObject, "atk", kinds[i]);
            Assert.Equal(after[i], hp.hp);
        }

        Hit(hp.gameObject, "atk", "blaze_ice");
        EngineHost.Step(1);
        var ice = Object.FindObjectOfType<ice_block>();
        Assert.NotNull(ice);
        Assert.False(bat.enabled);
        Hit(hp.gameObject, "atk", "tkl");
        EngineHost.Step(1);
        Assert.Equal(76, hp.hp);
        Assert.True(ice == null);
        Assert.True(bat.enabled);

        Hit(hp.gameObject, "atk", "blaze_ice");
        EngineHost.Run(3.1f);
        Assert.Equal(72, hp.hp);
        Assert.Null(Object.FindObjectOfType<ice_block>());
        Assert.True(bat.enabled);
        Assert.Empty(EngineHost.errors);
    }
}
