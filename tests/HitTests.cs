using UnityEngine;
using Xunit;
using static SceneKit;
using static HitScene;

public class HitTests : TestBase
{
    // The player's pickup circle touches a stone, which then flies towards the player, and the
    // player's touch takes it.
    static void DrawnInAndTouched(GameScene s, GameObject stone)
    {
        Hit(stone, "itmcrl", "circle");
        var d0 = Vector3.Distance(stone.transform.position, s.playerObj.transform.position);
        EngineHost.Step(10);
        Assert.True(Vector3.Distance(stone.transform.position, s.playerObj.transform.position) < d0 - 0.3f);
        stone.SendMessage("OnTriggerEnter2D", s.playerObj.GetComponent<BoxCollider2D>());
    }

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
        DrawnInAndTouched(s, stone);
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

    // With skill 3 a kill spawns soul fires (uturibi); one that strikes an enemy goes back to the
    // pool and shows again when the next kill reuses it (uturibi.cs:57).
    [Fact]
    public void SoulFiresShowAgainWhenReused()
    {
        StageScene.Still();
        var fire = Prefab("uturibi", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(uturibi));
        als.akp = 3; als.ap = 0; als.sk_act[3] = true;
        var hp = Enemy(1);
        hp.uturibi = fire;
        Hit(hp.gameObject, "atk", "blaze");
        var u = ObjectPool.instance.pooledGameObjects["uturibi"][0];
        Hit(u, "enemy", "bat");
        Assert.False(u.activeSelf);

        hp = Enemy(1);
        hp.uturibi = fire;
        Hit(hp.gameObject, "atk", "blaze");
        Assert.True(u.activeSelf);
        Assert.True(u.GetComponent<SpriteRenderer>().enabled);
        Assert.Empty(EngineHost.errors);
    }

    // Crates, breakable blocks and pots break on a soul or attack hit: each leaves its break
    // effect and goes back to the pool; a stone crate pays karma stones and the crate's break
    // effect scatters debris; the block's break effect ends on its animation event.
    [Fact]
    public void CratesBlocksAndPotsBreak()
    {
        StageScene.Still();
        var pool = ObjectPool.instance.pooledGameObjects;
        var crate = Prefab("boxs_0", typeof(SpriteRenderer), typeof(boxs)).GetComponent<boxs>();
        crate.breaker = Prefab("box_break", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(box_break));
        crate.breaker.GetComponent<box_break>().bxp = Prefab("box_parts", typeof(SpriteRenderer), typeof(box_parts));
        crate.krmstn = Stone("krmstn", 1);
        crate.bigstn = Stone("krmstn_big", 5);
        var block = Prefab("kowashi", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(kowaseru)).GetComponent<kowaseru>();
        Set(block, "breaker", Prefab("kowashi_break", typeof(SpriteRenderer), typeof(Animator), typeof(breaking)));
        var pot = Prefab("tubo", typeof(SpriteRenderer), typeof(AudioSource), typeof(tubo)).GetComponent<tubo>();
        Set(pot, "breaker", Prefab("tubo_break", typeof(SpriteRenderer), typeof(Animator), typeof(breaking)));

        var c = ObjectPool.instance.GetGameObject(crate.gameObject, Vector3.zero, Quaternion.identity);
        Set(c.GetComponent<boxs>(), "dore", 5);   // a stone crate
        var b = ObjectPool.instance.GetGameObject(block.gameObject, Vector3.right, Quaternion.identity);
        var t = ObjectPool.instance.GetGameObject(pot.gameObject, Vector3.left, Quaternion.identity);
        EngineHost.Step(1);
        Hit(c, "atk", "blaze");
        Hit(b, "soul", "soul");
        Hit(t, "atk", "blaze");

        Assert.False(c.activeSelf || b.activeSelf || t.activeSelf);
        Assert.True(pool["box_break"][0].activeSelf);
        Assert.InRange(pool["box_parts"].Count, 4, 7);
        int stones = (pool.TryGetValue("krmstn", out var k) ? k.Count : 0) + (pool.TryGetValue("krmstn_big", out var kb) ? kb.Count : 0);
        Assert.InRange(stones, 1, 6);   // 1 to 11 karma: n%5 small and n/5 big
        var bb = pool["kowashi_break"][0];
        Assert.Equal(new Vector3(1, 0.16f, 0), bb.transform.position);
        Assert.True(pool["tubo_break"][0].activeSelf);
        bb.SendMessage("AnimationFinish");
        Assert.False(bb.activeSelf);
        Assert.Empty(EngineHost.errors);
    }

    // Big stones and bonus items pay out on a hit: a big stone breaks into 30 to 60 karma (every 5
    // a big stone, the rest small), a bonus item grants its table entry's stat, shows its word at
    // the player and drops 5 to 19 karma.
    [Fact]
    public void BigStonesAndBonusItemsPayOut()
    {
        var s = StageScene.Still();
        var pool = ObjectPool.instance.pooledGameObjects;
        var big = Prefab("stone_big", typeof(SpriteRenderer), typeof(stone_big)).GetComponent<stone_big>();
        big.krmstn = Stone("krmstn", 1);
        big.krmstn_big = Stone("krmstn_big", 5);
        var items = s.system.GetComponent<item_nora_database>();
        for (int i = 0; i < 3; i++) { items.lis[i].dochi = 2; items.lis[i].ste = 1; items.lis[i].fre = "ATK+1"; }
        var bonus = Prefab("itembonus", typeof(SpriteRenderer), typeof(itembonus_)).GetComponent<itembonus_>();
        bonus.krmstn = new[] { Stone("bonus_krm", 1), Stone("bonus_krm_big", 5) };
        bonus.bnsefc = Prefab("bnsefc", typeof(TextMesh), typeof(effect_word));

        var st = ObjectPool.instance.GetGameObject(big.gameObject, Vector3.zero, Quaternion.identity);
        var it = ObjectPool.instance.GetGameObject(bonus.gameObject, Vector3.right, Quaternion.identity);
        EngineHost.Step(1);
        als.ap = 0;
        Hit(st, "atk", "blaze");
        it.SendMessage("OnTriggerEnter2D", s.playerObj.GetComponent<BoxCollider2D>());

        Assert.False(st.activeSelf || it.activeSelf);
        Assert.InRange(pool["krmstn_big"].Count, 6, 12);
        Assert.InRange(pool["krmstn_big"].Count * 5 + (pool.TryGetValue("krmstn", out var k) ? k.Count : 0), 30, 60);
        Assert.Equal(1, als.ap);
        var word = pool["bnsefc"][0];
        Assert.Equal("ATK+1", word.GetComponent<effect_word>().sss);
        Assert.Equal(s.playerObj.transform.position, word.transform.position);
        Assert.InRange(pool["bonus_krm_big"].Count, 1, 3);
        Assert.Empty(EngineHost.errors);
    }

    // A metal enemy's death drops metal stones (metal_deru); with skill 21 the pickup circle draws
    // them to the player, who takes their karma; without it they blink out and return to the pool.
    [Fact]
    public void MetalEnemyDropsMetalStones()
    {
        var s = StageScene.Still();
        var shard = Prefab("stone_metal", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(itemin), typeof(stone_metal));
        shard.GetComponent<stone_metal>().getp = 2;
        shard.GetComponent<itemin>().speed = 3;
        var hp = Enemy(1, typeof(metal_deru));
        Set(hp.GetComponent<metal_deru>(), "hahen", shard);
        als.akp = 3; als.ap = 0; als.krmnum = 0; als.sk_act[21] = true;

        Hit(hp.gameObject, "atk", "blaze");
        var shards = ObjectPool.instance.pooledGameObjects["stone_metal"];
        Assert.InRange(shards.Count, 1, 4);
        var m = shards[0];
        EngineHost.Step(10);
        DrawnInAndTouched(s, m);
        Assert.Equal(2, als.krmnum);
        Assert.False(m.activeSelf);

        als.sk_act[21] = false;
        var other = ObjectPool.instance.GetGameObject(shard, Vector3.zero, Quaternion.identity);
        Hit(other, "itmcrl", "circle");
        other.SendMessage("OnTriggerEnter2D", s.playerObj.GetComponent<BoxCollider2D>());
        Assert.Equal(2, als.krmnum);
        EngineHost.Run(2f);
        Assert.False(other.activeSelf);
        Assert.Empty(EngineHost.errors);
    }
}
