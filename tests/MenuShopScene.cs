using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// What the "menu" scene holds for the karma shops and viewers: the music manager, the sound test,
/// the skill slot panel, the memory tree with its soul colour panel, and the practice figure.
/// </summary>
public static class MenuShopScene
{
    /// <summary>A click as the event system delivers it.</summary>
    public static void Click(Button b) => b.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(Vector2.zero));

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

    /// <summary>The memory tree page and its soul colour panel.</summary>
    public class Tree
    {
        public meorytree tree;
        public statuser colours;
        public soul_color sc;
        public InfiniteScroll nodes;
    }

    /// <summary>
    /// Soul colours: colour i costs 500 * i karma and asks a best level of 10 * i; its attack is i + 1.
    /// </summary>
    public static soul_color Colours(GameObject go, int n)
    {
        var sc = go.GetComponent<soul_color>();
        sc.slc.Clear();
        for (int i = 0; i < n; i++)
            sc.slc.Add(new soul_color.soul_data("いろ" + i, "colour" + i, i, 0.1f * i, i + 1, 0.2f, 0.5f, 1, 0.1f, null,
                Prefab("mini" + i, typeof(RectTransform), typeof(Image)), new Sprite("sc" + i), "reach " + 10 * i, 500 * i, 0, 10 * i));
        return sc;
    }

    /// <summary>
    /// The page as the menu holds it: memory_ichiran builds the tree while the page is still shut,
    /// the soul colour panel is awake beside it. Memories 0-3 are saved under "adhp", "adblz",
    /// "adcrg", "sklst" with 5 levels at 100 karma a step; entry 4 is the soul colours. Open opens
    /// the page.
    /// </summary>
    public static Tree MemoryTree(System.Type nodeList)
    {
        var t = new Tree();
        var sys = Obj("system", "system", typeof(soul_color));
        t.sc = Colours(sys, 3);
        var ui = Obj("memory_ui", null, typeof(RectTransform), typeof(AudioSource), typeof(button_sounds));
        var se = ui.GetComponent<button_sounds>();
        var help = Child(ui, "hatena", typeof(RectTransform), typeof(Animator));
        Child(help, "panel", typeof(RectTransform));
        var hate = help.AddComponent<hatena>();
        Set(hate, "bts", se);
        Art(hate);

        var page = Child(ui, "memorytree", typeof(RectTransform));
        page.SetActive(false);
        t.tree = page.AddComponent<meorytree>();
        var stGo = Child(ui, "soulcolours", typeof(RectTransform));
        t.colours = stGo.AddComponent<statuser>();
        Set(t.colours, "se", se);
        Set(t.colours, "btnsnd", se);
        Set(t.colours, "mer", t.tree);
        Set(t.colours, "sc", t.sc);
        Set(t.colours, "bt", Prefab("scbutton", typeof(RectTransform), typeof(Image), typeof(Button), typeof(ParticleSystem)));
        Set(t.colours, "trmsn", Popup(ui));
        t.colours.hate = hate;
        Art(t.colours);

        // The node list: an InfiniteScroll in a ScrollRect, started when the tree first fills it.
        var view = Child(ui, "view", typeof(RectTransform), typeof(ScrollRect));
        var list = Child(view, "list", typeof(RectTransform));
        var row = Child(list, "node", typeof(RectTransform), typeof(Image), typeof(Button));
        Child(row, "img", typeof(RectTransform), typeof(Image));
        t.nodes = list.AddComponent<InfiniteScroll>();
        t.nodes.itemPrototype = row.GetComponent<RectTransform>();
        t.nodes.enabled = false;
        var ctl = list.AddComponent(nodeList);
        Set(ctl, "met", t.tree);
        Art(ctl);

        var m = t.tree;
        Set(m, "sta", t.colours);
        Set(m, "se", se);
        Set(m, "haha", hate);
        Set(m, "inf", t.nodes);
        Set(m, "trmsn", Popup(ui));
        var btns = new Button[5];
        for (int i = 0; i < 5; i++) btns[i] = Child(page, "entry" + i, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
        Set(m, "btns", btns);
        string[] keys = { "adhp", "adblz", "adcrg", "sklst", "sc" };
        int jyun = 0;
        for (int i = 0; i < 5; i++)
        {
            int waku = i < 4 ? 5 : 3;
            var mem = new memory("mem" + i, keys[i], waku, 100, new Sprite("ic" + i), null, null, Prefab("icon" + i, typeof(Image), typeof(imganim)).GetComponent<imganim>(), "");
            Art(mem.ia);
            for (int j = 0; j < waku; j++) mem.mn.Add(new memory_naiyou(new Sprite("mini" + i + "_" + j), new Sprite("img" + i + "_" + j), jyun++, "text" + i + "_" + j));
            m.mmr.Add(mem);
        }
        Art(m);
        m.dnm.Clear();
        var ich = ui.AddComponent<memory_ichiran>();
        Set(ich, "mem", m);
        return t;
    }

    /// <summary>The menu with its starter, then the memory tree page opened.</summary>
    public static Tree OpenMemoryTree(System.Type nodeList)
    {
        Starter();
        var t = MemoryTree(nodeList);
        Open("menu");
        EngineHost.Step(2);
        t.tree.gameObject.SetActive(true);
        EngineHost.Step(2);
        return t;
    }

    /// <summary>The menu's practice figure and the touch area steering it.</summary>
    public class Practice
    {
        public practice figure;
        public GameObject soul;
        public mover_menu touch;
    }

    public static Practice PracticeFigure()
    {
        var p = new Practice();
        var cam = Obj("Main Camera", "MainCamera", typeof(Camera)).GetComponent<Camera>();
        cam.orthographicSize = 2.56f;
        cam.transform.position = new Vector3(0, 0, -10);
        Obj("system", "system", typeof(soul_color));
        Obj("bgmmanager", "bgmmanager", typeof(AudioSource));
        var keys = Obj("keys", "keys", typeof(RectTransform), typeof(Animator));
        Child(keys, "key", typeof(RectTransform));
        Child(keys, "core", typeof(RectTransform));

        var body = Obj("practice", "player", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
        p.soul = Child(body, "soul", typeof(SpriteRenderer), typeof(CircleCollider2D));
        p.soul.tag = "soul";
        p.figure = body.AddComponent<practice>();
        p.figure.soul = p.soul;
        p.figure.cam = cam;
        p.figure.gmax = 1.5f;
        Set(p.figure, "isEnable", true);
        p.figure.blaze = Prefab("blaze", typeof(SpriteRenderer));
        Child(p.figure.blaze, "awa", typeof(SpriteRenderer));
        p.figure.tkb = Prefab("tackle", typeof(SpriteRenderer));
        Art(p.figure);

        // The touch area; its inspector gives it every action.
        var pad = Obj("btncr", "btncr", typeof(RectTransform));
        p.touch = pad.AddComponent<mover_menu>();
        p.touch.acter = 100;
        return p;
    }
}
