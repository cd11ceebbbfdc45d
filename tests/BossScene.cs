using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The boss room and the ending on top of the "game" scene: the map root with the boss trigger,
/// the room sign holding the (inactive) boss, the game-over panel with the records, and the
/// warehouse backdrop with the ending (inactive until the boss's wreck is touched).
/// </summary>
public class BossScene
{
    public GameScene s;
    public GameObject rmap, boss, souko;
    public bossap trigger;
    public room_sign sign;
    public boss_move bm;
    public death_effect de;
    public go_panel gog;
    public ending_obj end;
    public ending_col startCol, lidCol;
    public karma_guage_2 bug;
    public end_anot anot;
    public endanim anui;
    public fader fad;

    public static BossScene Build(int hp = 8)
    {
        var b = new BossScene();
        b.s = GameScene.Build(false);
        b.Create(hp);
        Open("game");
        return b;
    }

    static Sprite[] Sprites(string n, int k) { var a = new Sprite[k]; for (int i = 0; i < k; i++) a[i] = new Sprite(n + i); return a; }
    static AudioClip[] Clips(string n, int k) { var a = new AudioClip[k]; for (int i = 0; i < k; i++) a[i] = new AudioClip(n + i); return a; }
    static GameObject[] Parts(GameObject p, string n, int k, params System.Type[] t) { var a = new GameObject[k]; for (int i = 0; i < k; i++) a[i] = Child(p, n + i, t); return a; }

    void Create(int hp)
    {
        var g = s;
        fad = Get<fader>(g.pause, "fad");
        g.system.AddComponent<record>();
        Art(g.system.GetComponent<record>());
        foreach (var n in new[] { "bbl_", "line", "krmui" }) Child(g.playerObj, n, typeof(ParticleSystem));

        // The map root the boss trigger toggles, with the trigger in it.
        rmap = Obj("map", "rmap");
        trigger = Add<bossap>(Child(rmap, "bossap", typeof(BoxCollider2D)));

        // The game-over panel that records the run.
        gog = Add<go_panel>(Child(g.hud, "go_panel", typeof(RectTransform)));
        Set(gog, "rec", g.system.GetComponent<record>());
        Art(gog);

        // The HUD's "bug" effect over the heat gauge and the skill picker.
        bug = Child(g.hud, "karma2", typeof(RectTransform)).AddComponent<karma_guage_2>();
        bug.gahc = g.heat; bug.sksel = g.skills;
        Art(bug);

        // The room sign and the boss under it, inactive until bossap.
        var signObj = Obj("room_sign", null, typeof(AudioSource), typeof(Animator));
        sign = signObj.AddComponent<room_sign>();
        boss = Child(signObj, "boss", typeof(BoxCollider2D), typeof(Rigidbody2D));
        boss.SetActive(false);
        Set(sign, "boss", boss);
        Art(sign);
        bm = boss.AddComponent<boss_move>();
        Set(bm, "hp", hp);
        Set(bm, "arm", Parts(boss, "arm", 2, typeof(SpriteRenderer), typeof(Rigidbody2D)));
        Set(bm, "chain", Parts(boss, "chain", 2, typeof(SpriteRenderer), typeof(Rigidbody2D)));
        Set(bm, "cano", Parts(boss, "cano", 2, typeof(SpriteRenderer)));
        Set(bm, "shksy", Parts(boss, "shksy", 2, typeof(SpriteRenderer)));
        Set(bm, "cnn_cg", Parts(boss, "cnn_cg", 2, typeof(SpriteRenderer)));
        Set(bm, "hands", Parts(boss, "hands", 2, typeof(SpriteRenderer)));
        Set(bm, "laz", Parts(boss, "laz", 2, typeof(SpriteRenderer)));
        Set(bm, "cans", Sprites("cans", 7));
        Set(bm, "honts", Sprites("honts", 4));
        bm.shk = Sprites("shk", 4); bm.hdm = Sprites("hdm", 4); bm.ccch = Sprites("ccch", 4);
        bm.cgefct = Sprites("cgefct", 8); bm.cf_spr = Sprites("cf", 3);
        Set(bm, "adc", Clips("adc", 8));
        bm.chgclp = Clips("chg", 3);
        Set(bm, "tl", Prefab("tl", typeof(ParticleSystem)));
        bm.bullet = Prefab("bullet", typeof(SpriteRenderer), typeof(Rigidbody2D));
        bm.dekablt = Prefab("dekablt", typeof(SpriteRenderer), typeof(Rigidbody2D));
        bm.db_spr = Prefab("db_spr", typeof(SpriteRenderer), typeof(Rigidbody2D));
        Set(bm, "misslie", Prefab("missile", typeof(SpriteRenderer)));
        bm.ene_pop = Prefab("ene_pop", typeof(eb_insty));
        bm.hit_efc = Prefab("hit_efc", typeof(ParticleSystem));
        bm.app_efc = Prefab("app_efc", typeof(ParticleSystem));
        bm.bossbreak = Prefab("bossbreak", typeof(ParticleSystem));
        bm.pse = g.pause;
        Set(bm, "bgc", g.music);
        Set(bm, "gog", gog);
        Set(bm, "bxcs", new[] { 0, 1, 2, 3 }.Select(i => Child(boss, "bxc" + i, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>()).ToArray());
        Set(bm, "spks", new[] { 0, 1, 2, 3, 4 }.Select(i => Child(boss, "spk" + i, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>()).ToArray());

        // The death animation's events sit on the body.
        de = Child(boss, "death_anim", typeof(SpriteRenderer)).AddComponent<death_effect>();
        de.deathe_ = Prefab("explosion", typeof(ParticleSystem));

        // The warehouse backdrop carries the ending; the boss turns it on after its wreck is hit.
        souko = Child(Obj("boss_room"), "souko", typeof(SpriteRenderer), typeof(AudioSource));
        Set(bm, "back_souko", souko);
        Art(bm);
        souko.SetActive(false);
        end = souko.AddComponent<ending_obj>();
        Set(end, "cofin", Child(souko, "cofin", typeof(SpriteRenderer), typeof(ParticleSystem), typeof(BoxCollider2D)));
        Set(end, "slcfn", Child(souko, "slcfn", typeof(SpriteRenderer), typeof(ParticleSystem)));
        var ura = Child(souko, "slcfn_ura", typeof(SpriteRenderer), typeof(BoxCollider2D));
        Set(end, "slcfn_ura", ura);
        Set(end, "adcs", Clips("adcs", 9));
        Set(end, "sigs", Sprites("sig", 3));
        Set(end, "finimg", Sprites("fin", 6));
        Set(end, "yz_del", Sprites("yz", 8));
        Set(end, "sss", new[] { 0, 1, 2 }.Select(i => Child(souko, "sss" + i, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>()).ToArray());
        var prt = Child(souko, "prt", typeof(ParticleSystem));
        var oya = (part_yure_oya)Art(prt.AddComponent<part_yure_oya>());
        oya.ob = new GameObject[0];
        oya.soc = prt.AddComponent<SortingLayer>();
        Set(end, "prt", prt);
        Set(end, "kag2", bug);
        Set(end, "key", g.btncr);
        Set(end, "fad", fad);
        var anotObj = Child(souko, "anot", typeof(AudioSource));
        anotObj.SetActive(false);
        anot = anotObj.AddComponent<end_anot>();
        Set(anot, "fad", fad);
        Art(anot);
        var anuiObj = Child(souko, "anui", typeof(SpriteRenderer));
        anuiObj.SetActive(false);
        anui = Add<endanim>(anuiObj);
        Set(end, "anot", anotObj);
        Set(end, "anui", anuiObj);
        Art(end);
        startCol = Add<ending_col>(Child(souko, "col_start", typeof(BoxCollider2D)));
        startCol.edo = end; startCol.iii = 1;
        lidCol = Add<ending_col>(ura);
        lidCol.edo = end; lidCol.iii = 7;
    }

    /// <summary>The soul or an attack touching obj, as the physics engine reports it.</summary>
    public static void Touch(Component obj, GameObject by) => obj.SendMessage("OnTriggerEnter2D", by.GetComponent<Collider2D>());

    /// <summary>The player reaches the boss room: the trigger, then the sign's animation brings the boss.</summary>
    public void Enter()
    {
        Touch(trigger, s.playerObj);
        sign.bossap();
    }

    /// <summary>Hits the boss with the soul until it dies (each hit waits out the hit stop and the
    /// flash), then the soul touches the wreck, which brings in the ending.</summary>
    public void KillBoss()
    {
        Enter();
        while (!Get<bool>(bm, "death")) { Hit(s.soulObj); EngineHost.Run(1.5f); }
        EngineHost.Run(8f);
        Hit(s.soulObj);
        EngineHost.Run(3.5f);
    }

    /// <summary>A hit on the boss, as the physics engine reports it.</summary>
    public void Hit(GameObject by) => boss.SendMessage("OnTriggerEnter2D", by.GetComponent<Collider2D>());
}
