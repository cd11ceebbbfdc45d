using UnityEngine;
using Xunit;
using static SceneKit;

public class HitTests : TestBase
{
    // J21: an attack that takes an enemy's HP to 0 counts the kill, raises the combo, sends the
    // enemy back to the pool and spawns its karma stones, which then move off on their own.
    [Fact]
    public void AttackKillCountsComboAndDropsKarmaStones()
    {
        var s = StageScene.Still();
        s.enemies.ene[0].tribe = 1;
        s.enemies.ene[0].karma = 7;
        s.enemies.krmst_big = Prefab("krmst_big", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(itemin), typeof(stone_particle));
        s.enemies.krmst = Prefab("krmst", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(itemin), typeof(stone_particle));
        var pf = StageScene.Enemy(typeof(bat));
        EngineHost.Prefab("_", _ => { var hp = pf.AddComponent<enemy_hp>(); hp.maxhp = 3; hp.mynum = 0; hp.mnb = pf.GetComponent<bat>(); Art(hp); });
        var enemy = ObjectPool.instance.GetGameObject(pf, new Vector3(0, -1, 0), Quaternion.identity);
        EngineHost.Step(1);
        als.akp = 3; als.ap = 0; als.combo = 0; als.lvl = 0;

        var lance = new GameObject("blaze") { tag = "atk" };
        enemy.SendMessage("OnTriggerEnter2D", lance.AddComponent<CircleCollider2D>());

        Assert.Equal(1, als.kills[0]);
        Assert.Equal(1f, als.combo);
        Assert.False(enemy.activeSelf);
        var pool = ObjectPool.instance.pooledGameObjects;
        Assert.Equal(2, pool["krmst_big"].Count);   // karma 7 + 3 for the attack kill: 10 / 5 big stones
        var stone = pool["krmst_big"][0];
        var p0 = stone.transform.position;
        EngineHost.Step(30);
        Assert.NotEqual(p0, stone.transform.position);
        Assert.Empty(EngineHost.errors);
    }
}
