using UnityEngine;
using static SceneKit;

/// <summary>The "menu" scene's parts the front-end jobs use: plain objects, inspector values, blank art.</summary>
public static class MenuScene
{
    public static button_sounds Sounds() => Obj("sounds", null, typeof(AudioSource), typeof(button_sounds)).GetComponent<button_sounds>();

    public static fader Fader() => Obj("fader", null, typeof(Animator), typeof(AudioSource), typeof(fader)).GetComponent<fader>();

    /// <summary>The menu's starter; its practice figure's mover stays asleep (the starter only sets it).</summary>
    public static starter Starter()
    {
        var m = new GameObject("mover");
        m.SetActive(false);
        var s = Obj("system").AddComponent<starter>();
        Set(s, "mvv", m.AddComponent<mover>());
        Art(s);
        return s;
    }

    /// <summary>The help pop-up: a "panel" child, with the sounds, fader and title it calls.</summary>
    public static hatena Hatena(button_sounds bts, fader fad = null, title_act ttl = null)
    {
        var go = Obj("hatena", null, typeof(Animator));
        Child(go, "panel", typeof(RectTransform));
        var h = go.AddComponent<hatena>();
        Set(h, "bts", bts);
        Set(h, "fad", fad);
        Set(h, "ttl", ttl);
        Art(h);
        return h;
    }

    public static title_act Title(starter str)
    {
        var t = Obj("title", null, typeof(Animator)).AddComponent<title_act>();
        Set(t, "str", str);
        Art(t);
        return t;
    }
}
