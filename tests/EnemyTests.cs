using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;
using static SceneKit;

public class EnemyTests : TestBase
{
    // J20: every enemy and hazard script, spawned from the pool near the player and stepped for
    // three seconds, moves, turns, resizes itself or fires (spawns objects), without a throw; where
    // a script chases, fires at or springs on the player (als.plrt), that is what is checked.
    [Fact]
    public void EachEnemyAndHazardMovesOrFires()
    {
        var names = ("bat crab crab_2 fish ikas kame mukade mukade2 noko spiner pancher hieldls_sg togrkabe kakigo_ana kakigo_mini takos darksheep head_tosshin miniika awaman canon canon_float okuchi robon sekkin tekkyu negar magma_tank missile_light hil_hollow syu_hollow mgbb mgm_bullets bullets dark_bomb eyes lgt_turtle darkline randgarvity obj_grav ice_block"
            + " line_spark c_sign kakigohri obake shoteye shoteye_tama headroid awa_bullet boxer bomb bon dreameater propera stone_metal presser lasersite fire_man needle laz hand_hollow togegloor tekkots_ptn metal_deru torch blaze_panel hako_bullet").Split(' ');
        var circle = typeof(CircleCollider2D);
        var still = names.Where(n =>
        {
            EngineHost.Reset();
            var s = StageScene.Still();
            var t = typeof(als).Assembly.GetType(n);
            var pf = n switch
            {
                "obake" or "dreameater" or "bon" => StageScene.Enemy(t, circle, typeof(enemy_hp)),
                "c_sign" => StageScene.Enemy(t, typeof(RectTransform)),
                "bomb" => StageScene.Enemy(t, circle, typeof(ParticleSystem)),
                "stone_metal" => StageScene.Enemy(t, circle, typeof(ParticleSystem), typeof(itemin)),
                "shoteye_tama" or "headroid" or "awa_bullet" => StageScene.Enemy(t, circle),
                _ => StageScene.Enemy(t),
            };
            var c = pf.GetComponent(t);
            if (n == "pancher") pf.transform.Find("pch").gameObject.AddComponent<BoxCollider2D>();
            if (pf.GetComponent<enemy_hp>() is enemy_hp hp) { Set(hp, "mnb", c); hp.maxhp = 3; Set(c, "slow", 0.001f); } // a low bob
            if (n == "line_spark") Child(Get<GameObject>(c, "receiver"), "tama", typeof(SpriteRenderer));
            if (n == "kakigohri") StageScene.PartOn(Get<GameObject>(c, "core"), typeof(spranim));
            if (n == "shoteye") Set(c, "bul", StageScene.Enemy(typeof(shoteye_tama), circle));
            if (n == "boxer") Set(c, "tama", Prefab("tama", typeof(Rigidbody2D)));
            if (n == "propera") Set(c, "awa", new[] { Prefab("awa", typeof(Rigidbody2D)) });
            var player = s.playerObj.transform;
            var go = ObjectPool.instance.GetGameObject(pf, player.position + new Vector3(0.5f, -1f, 0), Quaternion.identity);
            if (go.GetComponent<enemy_hp>()) HitScene.Hit(go, "eneactiver", "activer");
            var p0 = go.transform.position; var s0 = go.transform.localScale;
            var pch = n == "pancher" ? go.transform.Find("pch") : n == "kakigohri" ? go.transform.Find("core") : null;
            var c0 = pch ? pch.localPosition : Vector3.zero;
            var before = Object.FindObjectsOfType<Transform>().ToList();
            if (n == "kakigohri" || n == "hako_bullet") go.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
            EngineHost.Step(180);
            var shots = Object.FindObjectsOfType<Rigidbody2D>().Where(r => !before.Contains(r.transform) && r.gameObject.activeInHierarchy).ToList();
            bool acted = n switch
            {
                // chasers close in on the player and face it
                "obake" or "dreameater" or "bon" => Mathf.Abs(go.transform.position.x - player.position.x) < Mathf.Abs(p0.x - player.position.x) - 0.1f
                    && go.transform.localScale.x == (go.transform.position.x >= player.position.x ? 1 : -1),
                // shooters fire their shot, facing and flying toward the player's side
                "shoteye" or "boxer" => shots.Any(r => Mathf.Sign(r.velocity.x) == Mathf.Sign(player.position.x - go.transform.position.x) && r.transform.localScale.x == Mathf.Sign(r.velocity.x)),
                // the ice trap drops its core once the player touches it
                "kakigohri" => pch.localPosition.y < c0.y,
                // the flying crate bursts on the player: gone to the pool, its debris spawned
                "hako_bullet" => !go.activeSelf && Object.FindObjectsOfType<Transform>().Length > before.Count,
                _ => go.transform.position != p0 || go.transform.localScale != s0 || Object.FindObjectsOfType<Transform>().Length > before.Count || (pch && pch.localPosition != c0),
            };
            return !acted || EngineHost.errors.Count > 0;
        }).ToList();
        Assert.Empty(still);
    }

    // A turtle (kame, lgt_turtle) released to the pool and taken again still runs its animation;
    // once hit it walks on with its hit frames (sss[5..9]).
    [Fact]
    public void ReusedTurtlesAnimateAgain()
    {
        foreach (var n in new[] { "kame", "lgt_turtle" })
        {
            EngineHost.Reset();
            var s = StageScene.Still();
            var t = typeof(als).Assembly.GetType(n);
            var pf = StageScene.Enemy(t, typeof(enemy_hp));
            Set(pf.GetComponent<enemy_hp>(), "mnb", pf.GetComponent(t)); pf.GetComponent<enemy_hp>().maxhp = 100;
            var at = s.playerObj.transform.position + Vector3.down;
            var go = ObjectPool.instance.GetGameObject(pf, at, Quaternion.identity);
            EngineHost.Step(2);
            ObjectPool.instance.ReleaseGameObject(go);
            EngineHost.Step(1);
            Assert.Same(go, ObjectPool.instance.GetGameObject(pf, at, Quaternion.identity));
            HitScene.Hit(go, "eneactiver", "activer");
            var seen = Enumerable.Range(0, 150).Select(_ => { EngineHost.Step(1); return go.GetComponent<SpriteRenderer>().sprite; });
            Assert.True(seen.Distinct().Count() > 1, n);
            HitScene.Hit(go, "atk", "hit");
            EngineHost.Run(2f);
            var sss = Get<Sprite[]>(go.GetComponent(t), "sss");
            Assert.All(seen.ToList(), sp => Assert.InRange(System.Array.IndexOf(sss, sp), 5, 9));
        }
    }

    // A burst bon that the player's touch finishes becomes a bomb, and the bomb goes off (its
    // blaze spawned) when it touches a crate from the pool; one that meets nothing grows to its
    // full radius and goes away. A bon finished by its own attack rule leaves one bomb too.
    [Fact]
    public void FinishedBonBecomesABombThatACrateSetsOff()
    {
        var s = StageScene.Still();
        var bombPf = StageScene.Enemy(typeof(bomb), typeof(CircleCollider2D), typeof(ParticleSystem));
        var pf = StageScene.Enemy(typeof(bon), typeof(CircleCollider2D), typeof(enemy_hp));
        var hp = pf.GetComponent<enemy_hp>();
        Set(hp, "mnb", pf.GetComponent<bon>()); hp.maxhp = 3;
        Set(pf.GetComponent<bon>(), "bomb", bombPf);
        var go = ObjectPool.instance.GetGameObject(pf, s.playerObj.transform.position + Vector3.down, Quaternion.identity);
        HitScene.Hit(go, "eneactiver", "activer");
        go.SendMessage("OnTriggerEnter2D", s.soulObj.GetComponent<Collider2D>());
        go.GetComponent<enemy_hp>().hp = 1;
        go.SendMessage("OnTriggerEnter2D", s.playerObj.GetComponent<Collider2D>());
        EngineHost.Step(1);
        Assert.False(go.activeSelf);
        var bm = Object.FindObjectsOfType<bomb>().Single();
        var crate = ObjectPool.instance.GetGameObject(Prefab("boxs_0", typeof(BoxCollider2D)), bm.transform.position, Quaternion.identity);
        bm.SendMessage("OnTriggerEnter2D", crate.GetComponent<Collider2D>());
        Assert.False(bm.gameObject.activeSelf);
        Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "Blazer");

        var lone = ObjectPool.instance.GetGameObject(bombPf, Vector3.zero, Quaternion.identity);
        EngineHost.Run(2f);
        Assert.Equal(1f, lone.GetComponent<CircleCollider2D>().radius);
        EngineHost.Run(2f);
        Assert.False(lone.activeSelf);

        // One whose enemy_hp takes the attack hit first, its hp still above 0, is finished by its
        // own Update: it leaves one bomb.
        var pf2 = GameScene.Piece("bon_2", typeof(CircleCollider2D), typeof(enemy_hp), typeof(bon));
        Set(pf2.GetComponent<enemy_hp>(), "mnb", pf2.GetComponent<bon>()); pf2.GetComponent<enemy_hp>().maxhp = 3;
        Set(pf2.GetComponent<bon>(), "bomb", bombPf);
        var go2 = ObjectPool.instance.GetGameObject(pf2, s.playerObj.transform.position + Vector3.down, Quaternion.identity);
        HitScene.Hit(go2, "eneactiver", "activer");
        go2.SendMessage("OnTriggerEnter2D", s.soulObj.GetComponent<Collider2D>());
        HitScene.Hit(go2, "atk", "hit");
        EngineHost.Step(1);
        Assert.False(go2.activeSelf);
        Assert.Single(Object.FindObjectsOfType<bomb>());
    }

    // A missile light taken from the pool half a unit right of the camera stays on that side, and
    // its missile comes out below it.
    [Fact]
    public void MissileLightStaysOnItsSide()
    {
        StageScene.Still();
        var pf = StageScene.Enemy(typeof(missile_light));
        Set(pf.GetComponent<missile_light>(), "msl", Prefab("missile"));
        var x = Camera.main.transform.position.x + 0.5f;
        var go = ObjectPool.instance.GetGameObject(pf, new Vector3(x, -1, 0), Quaternion.identity);
        EngineHost.Step(1);
        Assert.Equal(x, go.transform.position.x, 3);
        EngineHost.Run(0.7f);
        Assert.Equal(x, ObjectPool.instance.pooledGameObjects["missile"][0].transform.position.x, 3);
    }

    // A warning sign taken from the pool late in play fills its middle bar at its own rate r per
    // second, as one early in play does: half a second after it appears the bar is still filling.
    [Fact]
    public void LateSignFillsAtItsOwnRate()
    {
        StageScene.Still();
        EngineHost.Run(30);
        var pf = StageScene.Enemy(typeof(c_sign), typeof(RectTransform));
        var sign = ObjectPool.instance.GetGameObject(pf, Vector3.zero, Quaternion.identity).GetComponent<c_sign>();
        EngineHost.Run(0.5f);
        Assert.InRange(sign.sgn[1].fillAmount, 0.05f, 0.5f);
    }
}
