using System;
using System.Reflection;
using UnityEngine;
using static SceneKit;

/// <summary>
/// Stage prefabs for the "game" scene: an enemy or hazard prefab carrying its script, the parts it
/// looks up (renderer, body, animator, collider, sound) and plain inspector values (counts, speeds
/// and ranges left at 0 in a blank prefab are 1), so the stage generator or a test can spawn it.
/// </summary>
public static class StageScene
{
    public static GameObject Enemy(Type script)
    {
        var pf = GameScene.Piece(script.Name);
        var c = pf.AddComponent(script);
        foreach (var f in script.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
            if (f.FieldType == typeof(int) && (int)f.GetValue(c) == 0) f.SetValue(c, 1);
            if (f.FieldType == typeof(float) && (float)f.GetValue(c) == 0) f.SetValue(c, 1f);
        }
        Art(c);
        return pf;
    }

    /// <summary>An enemy or hazard prefab with the further parts its script looks up.</summary>
    public static GameObject Enemy(Type script, params Type[] parts)
    {
        var pf = Enemy(script);
        PartOn(pf, parts);
        return pf;
    }

    /// <summary>Adds parts to a prefab's child, as the prefab would hold them.</summary>
    public static void PartOn(GameObject child, params Type[] parts)
    {
        foreach (var t in parts) Art(child.AddComponent(t));
    }

    /// <summary>The game scene in normal play, the stage generator held still.</summary>
    public static GameScene Still()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build();
        s.wall.enabled = false;
        EngineHost.Step(2);
        return s;
    }
}
