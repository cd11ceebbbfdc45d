using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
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

    /// <summary>The back-key master with its quit dialog (android_back_key's "mini").</summary>
    public static android_back_master Back(button_sounds btsd)
    {
        var go = Obj("back", null, typeof(android_back_key));
        var b = go.AddComponent<android_back_master>();
        Set(b, "btsd", btsd);
        return b;
    }

    /// <summary>
    /// The main menu: menuact over its two canvas groups and pages, and menunode's InfiniteScroll
    /// list (rows with a button, a "bt" icon and a "tex" label) holding the entries given.
    /// </summary>
    public static menuact Menu(button_sounds bts, hatena hel, android_back_master adm, params MenuContents[] entries)
    {
        var list = Child(Obj("scroll", null, typeof(ScrollRect)), "list", typeof(RectTransform));
        var row = Child(list, "row", typeof(RectTransform), typeof(Image), typeof(Button));
        Child(row, "bt", typeof(RectTransform), typeof(Image));
        Child(row, "tex", typeof(RectTransform), typeof(Text));
        list.AddComponent<InfiniteScroll>().itemPrototype = (RectTransform)row.transform;
        var mne = list.AddComponent<menunode>();
        mne.me.AddRange(entries);
        for (int i = entries.Length; i < 8; i++) mne.me.Add(new MenuContents("page" + i, null, i, false));
        var m = Obj("menu", null, typeof(Animator)).AddComponent<menuact>();
        Set(mne, "mna", m);
        Set(mne, "bsss", bts);
        Set(m, "mne", mne);
        Set(m, "btnss", bts);
        Set(m, "hel", hel);
        Set(m, "adm", adm);
        Art(m);
        foreach (var p in m.ps) p.SetActive(false);
        return m;
    }

    /// <summary>The settings page: its sliders over the ranges the scene gives them, and the mixer.</summary>
    public static setting_sys Settings(AudioMixer mixer)
    {
        var s = Obj("setting").AddComponent<setting_sys>();
        Set(s, "mixer", mixer);
        Art(s);
        foreach (var (sl, min, max) in new[] { (s.BGMer, -80f, 0f), (s.SEer, -80f, 0f), (s.QUAer, 0f, 1f), (s.Shad, -1f, 0f), (s.rvs, 0f, 1f), (s.lngg, 1f, 2f), (s.tuto, -1f, 0f) })
        {
            sl.minValue = min;
            sl.maxValue = max;
            sl.wholeNumbers = sl != s.BGMer && sl != s.SEer && sl != s.QUAer;
        }
        return s;
    }

    /// <summary>The help guide on the help page (ps[1]): nine pages, page i holding i % 3 + 1 lines.</summary>
    public static help_sys Guide(menuact m)
    {
        var g = m.ps[1].AddComponent<help_sys>();
        for (int p = 0; p < 9; p++)
        {
            var ja = new string[p % 3 + 1];
            var en = new string[ja.Length];
            for (int l = 0; l < ja.Length; l++) { ja[l] = "j" + p + "." + l; en[l] = "e" + p + "." + l; }
            g.tete.Add(new help_sys.TextBoxer(ja, en, 0));
        }
        g.pagenum = 8;
        g.men = m;
        Set(g, "mne", Get<menunode>(m, "mne"));
        Art(g);
        return g;
    }
}
