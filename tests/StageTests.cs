using UnityEngine;
using Xunit;

public class StageTests : TestBase
{
    // J19: as the player falls, wall_eta lays walls, traps, hazards, crates, rewards and enemies
    // below through the pool, the level rises with depth up to the boss alert, obj_gene adds back
    // pieces, and a piece that leaves the screen goes back to the pool.
    [Fact]
    public void FallingBuildsTheShaftRaisesTheLevelAndReleasesPieces()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        Random.InitState(4);   // draws that lay saws and crates as well
        var s = GameScene.Build(false);
        SceneKit.Set(s.wall, "stcng", 5);    // a stage step every 5 m, a stage every 3 steps
        SceneKit.Set(s.wall, "chngnum", 3);
        var moon = SceneKit.Obj("moon", null, typeof(SpriteRenderer), typeof(moonscreenManager));
        var back = SceneKit.Obj("obj_gene", null, typeof(obj_gene)).GetComponent<obj_gene>();
        back.ply = s.playerObj; back.mainback = SceneKit.Prefab("mainback");
        SceneKit.Open("game");
        EngineHost.Run(50f);

        var pool = ObjectPool.instance.pooledGameObjects;
        Assert.True(pool["prb2"].Count > 10);
        Assert.True(pool["prb2"][pool["prb2"].Count - 1].transform.position.y < -10f);
        Assert.Contains(pool["toge_obj"][0].GetComponent<spiner>().ll, b => b.obj.activeSelf);   // a spinning trap and its blades
        Assert.Equal(1f, pool["nko_obj"][0].GetComponent<noko>().min);             // a saw on its path
        Assert.True(pool["hako"].Count > 10);                                     // crates
        Assert.True(pool["bnsitm"][0].activeSelf && pool["bgkrm"][0].activeSelf); // rewards
        Assert.Contains(pool.Keys, k => k.StartsWith("enemy") && pool[k][0].GetComponent<enemy_hp>().hp == 2);
        Assert.Equal(4, als.lvl);
        Assert.True(als.bsapr);
        Assert.True(pool["aleart"][0].activeSelf);
        Assert.True(SceneKit.Get<GameObject>(s.wall.darker.GetComponent<darkline>(), "dark_cam").activeSelf);   // the darkness came and went
        Assert.Empty(EngineHost.errors);
        Assert.True(moon.transform.position.y < -200f);   // the background layer scrolls at speed 10
        Assert.True(pool["mainback"].Count > 20);          // a back piece every 2.56 fallen, about 61 here

        var piece = pool["prb2"][0];
        var area = new GameObject("destroyarea").AddComponent<destroyarea>();
        area.SendMessage("OnTriggerExit2D", piece.AddComponent<BoxCollider2D>());
        Assert.False(piece.activeSelf);
    }

    // A wall piece with one sprite per level (rlen 1) shows its level's sprite each time the pool
    // hands it out, at the deepest level too, where the variant roll comes up as well.
    [Fact]
    public void WallPieceShowsItsLevelsSprite()
    {
        StageScene.Still();
        als.lvl = 3;
        var pf = StageScene.Enemy(typeof(wallchange));
        var sss = pf.GetComponent<wallchange>().sss = new[] { new Sprite("l0"), new Sprite("l1"), new Sprite("l2"), new Sprite("l3") };
        for (int i = 0; i < 20; i++)
        {
            var go = ObjectPool.instance.GetGameObject(pf, Vector3.zero, Quaternion.identity);
            Assert.Same(sss[3], go.GetComponent<SpriteRenderer>().sprite);
            ObjectPool.instance.ReleaseGameObject(go);
        }
        Assert.Empty(EngineHost.errors);
    }
}
