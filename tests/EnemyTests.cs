using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : TestBase
{
    // J20: every enemy and hazard script, spawned from the pool near the player and stepped for
    // three seconds, moves, turns, resizes itself or fires (spawns objects), without a throw.
    [Fact]
    public void EachEnemyAndHazardMovesOrFires()
    {
        var names = "bat crab crab_2 fish ikas kame mukade mukade2 noko spiner pancher hieldls_sg togrkabe kakigo_ana kakigo_mini takos darksheep head_tosshin miniika awaman canon canon_float okuchi robon sekkin tekkyu negar magma_tank missile_light hil_hollow syu_hollow mgbb mgm_bullets bullets dark_bomb eyes lgt_turtle darkline randgarvity obj_grav ice_block".Split(' ');
        var still = names.Where(n =>
        {
            EngineHost.Reset();
            var s = StageScene.Still();
            var pf = StageScene.Enemy(typeof(als).Assembly.GetType(n));
            if (n == "pancher") pf.transform.Find("pch").gameObject.AddComponent<BoxCollider2D>();
            var go = ObjectPool.instance.GetGameObject(pf, s.playerObj.transform.position + new Vector3(0.5f, -1f, 0), Quaternion.identity);
            var p0 = go.transform.position; var s0 = go.transform.localScale;
            var pch = n == "pancher" ? go.transform.Find("pch") : null;
            var c0 = pch ? pch.localPosition : Vector3.zero;
            int objs = Object.FindObjectsOfType<Transform>().Length;
            EngineHost.Step(180);
            bool acted = go.transform.position != p0 || go.transform.localScale != s0 || Object.FindObjectsOfType<Transform>().Length > objs || (pch && pch.localPosition != c0);
            return !acted || EngineHost.errors.Count > 0;
        }).ToList();
        Assert.Empty(still);
    }
}
