using UnityEngine;
using Xunit;

public class StageTests : TestBase
{
    // J19: as the player falls, wall_eta lays walls below through the pool, the level rises with
    // depth up to the boss alert, and a piece that leaves the screen goes back to the pool.
    [Fact]
    public void FallingBuildsTheShaftRaisesTheLevelAndReleasesPieces()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build(false);
        SceneKit.Set(s.wall, "stcng", 0);    // a stage step at every section
        SceneKit.Set(s.wall, "chngnum", 0);
        var moon = SceneKit.Obj("moon", null, typeof(SpriteRenderer), typeof(moonscreenManager));
        SceneKit.Open("game");
        EngineHost.Run(25f);

        var pool = ObjectPool.instance.pooledGameObjects;
        Assert.True(pool["prb2"].Count > 10);
        Assert.True(pool["prb2"][pool["prb2"].Count - 1].transform.position.y < -10f);
        Assert.Equal(4, als.lvl);
        Assert.True(als.bsapr);
        Assert.True(pool["aleart"][0].activeSelf);
        Assert.Empty(EngineHost.errors);
        Assert.True(moon.transform.position.y < -200f);   // the background layer scrolls at speed 10

        var piece = pool["prb2"][0];
        var area = new GameObject("destroyarea").AddComponent<destroyarea>();
        area.SendMessage("OnTriggerExit2D", piece.AddComponent<BoxCollider2D>());
        Assert.False(piece.activeSelf);
    }
}
