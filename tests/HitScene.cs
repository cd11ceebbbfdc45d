using UnityEngine;
using static SceneKit;

/// <summary>
/// Hit and reward parts for the "game" scene: karma stone prefabs that fly to the player, an
/// enemy with its enemy_hp, and the colliders (tag and name) that strike it.
/// </summary>
public static class HitScene
{
    /// <summary>A karma stone prefab (stone_particle with its itemin), worth getp karma.</summary>
    public static GameObject Stone(string name, int getp)
    {
        var pf = Prefab(name, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(itemin), typeof(stone_particle));
        pf.GetComponent<stone_particle>().getp = getp;
        pf.GetComponent<itemin>().speed = 3;
        return pf;
    }

    /// <summary>A bat from the pool, carrying enemy_hp for enemy table entry 0.</summary>
    public static enemy_hp Enemy(int maxhp, System.Type extra = null)
    {
        var pf = StageScene.Enemy(typeof(bat));
        var hp = pf.AddComponent<enemy_hp>();
        if (extra != null) pf.AddComponent(extra);
        hp.maxhp = maxhp; hp.mynum = 0; hp.mnb = pf.GetComponent<bat>(); hp.ice_block = IceBlock(); Art(hp);
        var enemy = ObjectPool.instance.GetGameObject(pf, new Vector3(0, -1, 0), Quaternion.identity);
        EngineHost.Step(1);
        return enemy.GetComponent<enemy_hp>();
    }

    /// <summary>The ice block prefab; its shatter effect is a prefab of its own.</summary>
    static GameObject IceBlock()
    {
        var icc = Prefab("ice_effect", typeof(SpriteRenderer));
        return EngineHost.Prefab("ice_block", go => { go.AddComponent<SpriteRenderer>(); go.AddComponent<ice_block>().icc = icc; Art(go.GetComponent<ice_block>()); });
    }

    /// <summary>Delivers a trigger from an object with this tag and name, as the physics would.</summary>
    public static void Hit(GameObject target, string tag, string name)
    {
        var c = new GameObject(name) { tag = tag }.AddComponent<CircleCollider2D>();
        target.SendMessage("OnTriggerEnter2D", c);
    }
}
