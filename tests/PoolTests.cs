using UnityEngine;
using Xunit;

public class PoolTests : TestBase
{
    // The pool every spawner goes through: a released object is reused for the same prefab, and
    // ten seconds after every object of a key went inactive they are destroyed, unless one was
    // taken again meanwhile.
    [Fact]
    public void ReleasedObjectsAreReusedAndIdleKeysAreCleanedUp()
    {
        var prefab = SceneKit.Prefab("stone", typeof(SpriteRenderer));
        var pool = ObjectPool.instance;
        var a = pool.GetGameObject(prefab, new Vector3(0, -3), Quaternion.identity);
        Assert.Equal("stone", a.name);
        pool.ReleaseGameObject(a);
        Assert.Same(a, pool.GetGameObject(prefab, new Vector3(1, -4), Quaternion.identity));
        Assert.Equal(new Vector3(1, -4), a.transform.position);

        pool.ReleaseGameObject(a);
        EngineHost.Run(5f);
        pool.GetGameObject(prefab, Vector3.zero, Quaternion.identity);
        EngineHost.Run(6f);
        Assert.True(a);

        pool.ReleaseGameObject(a);
        EngineHost.Run(10.5f);
        Assert.False(a);
        Assert.False(pool.pooledGameObjects.ContainsKey("stone"));
    }
}
