using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// What the "menu" scene holds for the karma shops and viewers: the music manager, the sound test,
/// the skill slot panel, the memory tree with its soul colour panel, and the practice figure.
/// </summary>
public static class MenuShopScene
{
    /// <summary>The music manager with n tracks of 100 s.</summary>
    public static bgm_manager Music(int n)
    {
        var go = Obj("bgmmanager", "bgmmanager", typeof(AudioSource), typeof(bgm_manager));
        var m = go.GetComponent<bgm_manager>();
        m.bs.Clear();
        for (int i = 0; i < n; i++) m.bs.Add(new bgms("track" + i, "about" + i, new Sprite("bgm" + i), new AudioClip("bgm" + i, 100f)));
        return m;
    }

    /// <summary>The menu's starter: it loads the settings and the karma into als. Its mover field
    /// holds a mover the scene keeps asleep.</summary>
    public static starter Starter()
    {
        var go = Obj("system", "system");
        var st = go.AddComponent<starter>();
        st.mvv = Prefab("btncr_game", typeof(mover)).GetComponent<mover>();
        Art(st);
        return st;
    }

    /// <summary>The sound test page: its play button carries an Image and a Button.</summary>
    public static bgm_test SoundTest()
    {
        var go = Obj("soundtest", null, typeof(RectTransform));
        var t = go.AddComponent<bgm_test>();
        Set(t, "btno", Child(go, "play", typeof(RectTransform), typeof(Image), typeof(Button)));
        Art(t);
        return t;
    }

    /// <summary>The skill slot panel: slot image prefab, "not enough" popup and sounds.</summary>
    public static skill_slotet Slots()
    {
        var go = Obj("slots", null, typeof(RectTransform), typeof(AudioSource));
        var s = go.AddComponent<skill_slotet>();
        Set(s, "ppp", Prefab("slot", typeof(RectTransform), typeof(Image)));
        Set(s, "trmsn", Popup(go));
        s.adsc = go.GetComponent<AudioSource>();
        Art(s);
        return s;
    }

    /// <summary>The "not enough" popup, inactive until shown.</summary>
    public static GameObject Popup(GameObject parent)
    {
        var p = Child(parent, "tarimasen", typeof(RectTransform), typeof(Text), typeof(tarimasentext));
        p.SetActive(false);
        return p;
    }
}
