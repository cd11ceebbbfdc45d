using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class RoomTests : TestBase
{
    // J26: the player entering the room starter starts the arena; the gate closes, the camera
    // holds on the room, enemies spawn from enemyDataBase and each one gone counts down; after the
    // last the bonus item appears, and picking it up applies it and gives the camera back.
    [Fact]
    public void ArenaSpawnsEnemiesCountsThemDownAndGivesTheBonus()
    {
        var s = ScreenScene.Build();
        var gauge = Obj("ene_g", "ene_g", typeof(RectTransform), typeof(CanvasGroup));
        Child(gauge, "ggg", typeof(RectTransform), typeof(Image));
        var roomObj = Obj("enemy_room", "er");
        var room = roomObj.AddComponent<enemy_room>();
        room.shdb = s.shopObj.GetComponent<shop_database>();
        room.bnsefc = Prefab("bonus_word", typeof(effect_word));
        Art(room);
        room.erd[0].enehp = 4; room.erd[0].enes = new[] { 0 };
        foreach (var d in room.shdb.sd) { d.dochi = false; d.ste = 10; }
        var zombie = Prefab("zombie", typeof(SpriteRenderer));
        s.enemies.ene[0].prf = zombie;
        var starterObj = Obj("room_activer", null, typeof(BoxCollider2D), typeof(room_activer));
        Open("game");
        EngineHost.Step(2);
        var cam = Camera.main.GetComponent<camerasys>();
        float spmax = als.spmax;

        starterObj.SendMessage("OnTriggerEnter2D", s.playerObj.GetComponent<Collider2D>());
        Assert.Same(roomObj, cam.plr);
        var gate = ObjectPool.instance.pooledGameObjects["gate"][0];
        Assert.True(gate.activeSelf);
        room.ea_starter();
        EngineHost.Run(12f);
        var spawned = ObjectPool.instance.pooledGameObjects["zombie"];
        Assert.Equal(4, spawned.Count);
        Assert.StartsWith("speed kill1", room.txt.text);
        foreach (var e in spawned) ObjectPool.instance.ReleaseGameObject(e);
        EngineHost.Run(3.5f);
        Assert.True(ObjectPool.instance.pooledGameObjects["bnsitm"][0].activeSelf);

        room.ItemGetter();
        Assert.Equal(spmax + 0.1f, als.spmax, 4);
        Assert.Same(s.playerObj, cam.plr);
        Assert.False(gate.activeSelf);
        Assert.Empty(EngineHost.errors);
    }
}
