using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static SceneKit;

public class PlayerTests : TestBase
{
    static readonly Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
    static PointerEventData At(float x, float y) => new PointerEventData(centre + new Vector2(x, y));

    static GameScene Run()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build();
        EngineHost.Step(2);
        return s;
    }

    static void Tap(GameScene s, float heat = -1)
    {
        s.mover.OnPointerDown(At(0, 0));
        EngineHost.Step(2);
        if (heat >= 0) als.sp = heat;
        s.mover.OnPointerUp(At(0, 0));
        EngineHost.Step(1);
    }

    static int Active(string pooled) =>
        ObjectPool.instance.pooledGameObjects.TryGetValue(pooled, out var l) ? l.FindAll(g => g.activeSelf).Count : 0;

    // J18: a drag aims the soul, its quick release is a flick that pulls the body, a tap attacks
    // with the soul colour's blaze and heats up, heat recovers, the body falls and meets a wall,
    // a hit costs HP and starts the blink.
    [Fact]
    public void DragAimsFlickPullsTapAttacksAndAHitCostsHp()
    {
        var s = Run();
        var body = s.playerObj.transform;
        var soul0 = s.soulObj.transform.position - body.position;
        s.mover.OnPointerDown(At(0, 0));
        s.mover.OnBeginDrag(At(0, 0));
        s.mover.OnDrag(At(100, -100));
        EngineHost.Step(1);
        Assert.Equal(-75f, als.pow.x, 3);
        Assert.Equal(75f, als.pow.y, 3);
        Assert.True((s.soulObj.transform.position - body.position - soul0).x > 0.1f);

        var before = body.position;
        s.mover.OnPointerUp(At(100, -100));
        s.mover.OnEndDrag(At(100, -100));
        Assert.True(als.tkl);
        EngineHost.Step(5);
        Assert.True(body.position.x > before.x + 0.1f);
        EngineHost.Run(1);
        Assert.False(als.tkl);

        float heat = als.sp;
        Tap(s);
        Assert.Equal(1, Active(s.blazePrefab.name));
        Assert.Equal(heat + 0.2f, als.sp, 4);

        float y = body.position.y;
        EngineHost.Run(3);
        Assert.True(als.sp < heat + 0.2f);
        Assert.True(body.position.y < y - 1f);

        var wall = new GameObject("wall") { tag = "wall" };
        s.playerObj.SendMessage("OnCollisionStay2D", new Collision2D(wall.AddComponent<BoxCollider2D>()));
        EngineHost.Step(1);
        Assert.False(s.player.move);

        var enemy = new GameObject("enemy") { tag = "enemy" };
        s.playerObj.SendMessage("OnTriggerEnter2D", enemy.AddComponent<BoxCollider2D>());
        EngineHost.Step(5);
        Assert.Equal(als.plrhp_max - 1, als.plrhp);
        Assert.True(s.playerObj.GetComponent<SpriteRenderer>().color.a < 1f);
        Assert.Empty(EngineHost.errors);
    }

    // Heat brought to its limit earlier in the frame: the attack starts before the player's update
    // sets the overheat flag, and still gives the puff, not nothing (player.cs:789).
    [Fact]
    public void AnAttackAtTheHeatLimitGivesThePuff()
    {
        var s = Run();
        Tap(s, als.spmax);
        Assert.Equal(0, Active(s.blazePrefab.name));
        Assert.Equal(1, Active("huhatu"));
        Assert.True(als.haahaa);
    }

    // On the ground, moving sideways (pow.y == 0) is not idling: the body doesn't fall asleep
    // (player.cs:899).
    [Fact]
    public void MovingOnTheGroundIsNotIdle()
    {
        var s = Run();
        Set(s.player, "isEnable", false);
        Set(s.player, "isHit", new RaycastHit2D { collider = s.playerObj.GetComponent<BoxCollider2D>() });
        s.mover.OnPointerDown(At(0, 0));
        s.mover.OnBeginDrag(At(0, 0));
        for (int i = 0; i < 12; i++) { s.mover.OnDrag(At(100, 0)); EngineHost.Step(1); }
        EngineHost.Run(4);
        Assert.NotEqual(0f, als.pow.x);
        Assert.Equal(0, record.sleep);
    }

    // A soul colour whose blaze is the funnel: its flames are placed on their circle
    // (blaze_funnel.cs:22).
    [Fact]
    public void TheFunnelBlazePlacesItsFlamesOnTheCircle()
    {
        var funnel = Prefab("funnel", typeof(ParticleSystem), typeof(blaze_funnel));
        var s = GameScene.Build(false);
        s.soulColor.slc[0].mat = funnel;
        PlayerPrefs.SetInt("tutorial", -1);
        Open("game");
        EngineHost.Step(2);
        Tap(s);
        var f = ObjectPool.instance.pooledGameObjects["funnel"][0].GetComponent<blaze_funnel>();
        float r = als.rngp + 120f;
        Assert.Equal(new Vector3(r, 0, 0), f.funs[0].transform.localPosition);
        Assert.Equal(r, f.funs[4].transform.localPosition.magnitude, 3);
        Assert.True(f.funs[4].transform.localPosition.y > r * 0.9f);
    }

    // The menu's practice figure: mover_menu on btncr steering practice on the player object.
    static (mover_menu, practice) Practice()
    {
        var cam = Obj("Main Camera", "MainCamera", typeof(Camera), typeof(camerasys));
        cam.GetComponent<Camera>().orthographicSize = 2.56f;
        Obj("system", "system", typeof(soul_color));
        Obj("bgmmanager", "bgmmanager", typeof(AudioSource), typeof(bgm_manager), typeof(bgm_changer));
        var keys = Obj("keys", "keys", typeof(RectTransform), typeof(Animator));
        Child(keys, "key", typeof(RectTransform));
        Child(keys, "core", typeof(RectTransform));
        var mv = Obj("btncr", "btncr", typeof(RectTransform), typeof(mover_menu)).GetComponent<mover_menu>();
        mv.acter = 2;
        var pl = Obj("player", "player", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
        var soul = Child(pl, "soul", typeof(SpriteRenderer), typeof(CircleCollider2D));
        soul.tag = "soul";
        var pr = pl.AddComponent<practice>();
        Set(pr, "soul", soul);
        pr.cam = cam.GetComponent<Camera>();
        Art(pr);
        cam.GetComponent<camerasys>().plr = pl;
        Open("menu");
        EngineHost.Step(2);
        return (mv, pr);
    }

    // The practice figure's attack at the heat limit gives the puff too (practice.cs:807).
    [Fact]
    public void APracticeAttackAtTheHeatLimitGivesThePuff()
    {
        var (mv, _) = Practice();
        mv.OnPointerDown(At(0, 0));
        EngineHost.Step(2);
        als.sp = als.spmax;
        mv.OnPointerUp(At(0, 0));
        EngineHost.Step(1);
        Assert.Equal(1, Active("huhatu"));
    }

    // The practice figure moving on the ground is not idle either (practice.cs:930).
    [Fact]
    public void ThePracticeFigureMovingOnTheGroundIsNotIdle()
    {
        var (mv, pr) = Practice();
        Set(pr, "isEnable", false);
        Set(pr, "isHit", new RaycastHit2D { collider = pr.GetComponent<BoxCollider2D>() });
        mv.OnPointerDown(At(0, 0));
        mv.OnBeginDrag(At(0, 0));
        for (int i = 0; i < 12; i++) { mv.OnDrag(At(100, 0)); EngineHost.Step(1); }
        EngineHost.Run(4);
        Assert.NotEqual(0f, als.pow.x);
        Assert.Equal(0, record.sleep);
    }
}
