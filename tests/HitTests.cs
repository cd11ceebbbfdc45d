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
}
