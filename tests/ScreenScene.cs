using UnityEngine;
using static SceneKit;

/// <summary>
/// The in-run screens' part of the "game" scene: the shop object's scripts get the shop, mover and
/// sound objects the scene would hand them, and the blast the skill picker throws.
/// </summary>
public static class ScreenScene
{
    /// <summary>A normal run (not the tutorial) with the screens wired.</summary>
    public static GameScene Build()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build(false);
        var sounds = Obj("btn_sounds", null, typeof(AudioSource), typeof(button_sounds)).GetComponent<button_sounds>();
        var blast = Prefab("manpukublz", typeof(ParticleSystem), typeof(CircleCollider2D), typeof(manpukublz));
        blast.GetComponent<manpukublz>().rad = 1f;
        Set(s.skills, "shp", s.shop); Set(s.skills, "manpukublz", blast); s.skills.mv = s.mover;
        s.shop.mv = s.mover; Set(s.shop, "btnsns", sounds);
        Set(s.pray, "shp", s.shop); s.pray.mv = s.mover; Set(s.pray, "btsnd", sounds);
        Open("game");
        Set(s.pray, "setm", se_tarminal.setmnl);
        Set(s.uitexs, "setl", se_tarminal.setmnl);
        return s;
    }
}
