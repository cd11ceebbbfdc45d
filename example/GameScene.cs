using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// What loading the "game" scene would build: the objects a run needs, with their scripts, the
/// inspector values the scripts read and blank art. Prefabs carry the scripts the stage generator
/// and the player look for.
/// </summary>
public class GameScene
{
    public Camera cam;
    public GameObject system, shopObj, bgm, btncr, playerObj, soulObj, hud;
    public pause pause;
    public soul_color soulColor;
    public enemyDataBase enemies;
    public shop shop;
    public skill_select skills;
    public pray_sys pray;
    public bgm_changer music;
    public bgm_manager tracks;
    public mover mover;
    public player player;
    public uitexs uitexs;
    public guage_actheat heat;
    public guage_actkarma ammo;
    public timeattack timer;
    public wall_eta wall;
    public tutorial tutorial;
    public GameObject blazePrefab;
    public se_tarminal se;

    public static GameScene Build(bool open = true)
    {
        var s = new GameScene();
        s.Create();
        if (open) Open("game");
        return s;
    }

    void Create()
    {
        // Camera tagged MainCamera, following the player.
        var camObj = Obj("Main Camera", "MainCamera", typeof(Camera), typeof(camerasys), typeof(UnityStandardAssets.ImageEffects.NoiseAndScratches), typeof(PostEffect));
        cam = camObj.GetComponent<Camera>();
        cam.orthographicSize = 2.56f;
        Obj("Respawn", "Respawn");
        se = Obj("se_tarminal", "se_tarminal", typeof(AudioSource), typeof(se_tarminal)).GetComponent<se_tarminal>();

        // Music: bgm_changer plays bgm_manager's tracks on its AudioSource.
        bgm = Obj("bgmmanager", "bgmmanager", typeof(AudioSource), typeof(bgm_manager), typeof(bgm_changer));
        tracks = bgm.GetComponent<bgm_manager>();
        tracks.bs.Clear();
        for (int i = 0; i < 12; i++) tracks.bs.Add(new bgms("track" + i, "about" + i, new Sprite("bgm" + i), new AudioClip("bgm" + i, 120f)));
        music = bgm.GetComponent<bgm_changer>();

        // The soul's attack: the colour's blaze prefab.
        blazePrefab = Prefab("blaze", typeof(ParticleSystem), typeof(CircleCollider2D), typeof(blaze));
        blazePrefab.tag = "atk";

        // System: starter, pause, soul colours, the enemy and item tables, the stage generator
        // (enabled by starter for normal play) and the tutorial beside it.
        system = Obj("system", "system", typeof(Animator), typeof(pause), typeof(soul_color), typeof(enemyDataBase), typeof(item_nora_database));
        soulColor = system.GetComponent<soul_color>();
        for (int i = 0; i < soulColor.slc.Count; i++)
        {
            var d = soulColor.slc[i];
            d.mat = blazePrefab; d.ID = i; d.knockp = 0.5f; d.atkp = 1 + i % 3; d.blazep = 0.2f + 0.05f * (i % 4);
            d.rangep = 0.5f; d.antigrav = 1; d.chainrange = 0.1f; d.snm_ja = "いろ" + i; d.snm_en = "colour" + i;
        }
        enemies = system.GetComponent<enemyDataBase>();
        pause = system.GetComponent<pause>();
        var fade = Obj("fader", null, typeof(Animator), typeof(AudioSource), typeof(fader));
        Set(pause, "fad", fade.GetComponent<fader>());
        Set(pause, "bgc", bgm.GetComponent<bgm_changer>());
        wall = system.AddComponent<wall_eta>();
        wall.enabled = false;
        Set(wall, "stcng", 10);
        Set(wall, "chngnum", 3);
        // Its traps, hazards and rewards carry the scripts it looks up on what it spawns.
        foreach (var (field, script) in new[] { ("nko_obj", typeof(noko)), ("toge_obj", typeof(spiner)), ("liner_obj", typeof(line_spark)), ("punch_obj", typeof(pancher)), ("trch_obj", typeof(torch)), ("ene_pop", typeof(enemy_pop)), ("kakig_ana", typeof(kakigo_ana)), ("tgkb", typeof(togrkabe)), ("lzst", typeof(lasersite)), ("l_sld", typeof(hieldls_sg)), ("blzpnl", typeof(blaze_panel)) })
            Set(wall, field, Piece(field, script));
        wall.punch_obj.GetComponent<pancher>().pch.AddComponent<BoxCollider2D>();   // the arm strikes with it
        Child(wall.liner_obj.GetComponent<line_spark>().receiver, "tama", typeof(SpriteRenderer));   // each receiver's lamp
        wall.blzpnl.GetComponent<blaze_panel>().blazer.AddComponent<CircleCollider2D>();   // the flame's reach
        Set(wall, "sign_obj", new[] { Piece("sign", typeof(RectTransform), typeof(c_sign)) });
        // The enemies it spawns: each entry's prefab with its hp and a plain mover toward the player.
        var eatup = Prefab("eatup", typeof(effect_word));
        foreach (var e in enemies.ene)
        {
            e.prf = Piece("enemy" + e.num, typeof(sekkin));
            var hp = e.prf.AddComponent<enemy_hp>();
            hp.mynum = e.num; hp.maxhp = 2; hp.mnb = e.prf.GetComponent<sekkin>(); hp.eatup = eatup;
            Art(hp);
        }
        // The darkness it switches on at level 3, off until then.
        wall.darker = new GameObject("darkline");
        wall.darker.SetActive(false);
        var dark = wall.darker.AddComponent<darkline>();
        dark.cam = cam.transform;
        dark.adb = 10f;
        Art(dark);
        Art(wall);
        tutorial = system.AddComponent<tutorial>();
        tutorial.enabled = false;
        Set(tutorial, "pan", HintPanel());
        Set(tutorial, "fd", fade.GetComponent<fader>());
        Art(tutorial);

        // Shop screens: offering shop, skill picker, prayer shrine.
        shopObj = Obj("shop", "shop", typeof(Animator), typeof(shop_database), typeof(shop), typeof(skill_select), typeof(pray_sys));
        shop = shopObj.GetComponent<shop>();
        skills = shopObj.GetComponent<skill_select>();
        pray = shopObj.GetComponent<pray_sys>();

        // Touch controls: mover, with the "keys" cursor it looks up.
        var keys = Obj("keys", "keys", typeof(RectTransform), typeof(Animator));
        Child(keys, "key", typeof(RectTransform));
        Child(keys, "core", typeof(RectTransform));
        var pauseB = Obj("pause_b", "pause_b", typeof(RectTransform), typeof(Image), typeof(Button));
        btncr = Obj("btncr", "btncr", typeof(RectTransform), typeof(mover));
        mover = btncr.GetComponent<mover>();

        // HUD.
        hud = Obj("hud", null, typeof(RectTransform));
        uitexs = Add<uitexs>(Child(hud, "uitexs", typeof(RectTransform)));
        Set(uitexs, "setl", se);
        var hg = Child(hud, "heat", typeof(RectTransform));
        hg.tag = "hg";
        heat = Add<guage_actheat>(hg);
        timer = Add<timeattack>(Child(hud, "time", typeof(RectTransform), typeof(Text)));
        ammo = Add<guage_actkarma>(Child(hud, "ammo", typeof(RectTransform)));
        ammo.bltimg = Prefab("bullet_icon", typeof(RectTransform), typeof(Image));
        Set(dark, "ggh", heat);

        // The player and its soul.
        playerObj = Obj("player", "player", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
        soulObj = Child(playerObj, "soul", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(soul));
        soulObj.tag = "soul";
        player = playerObj.AddComponent<player>();
        Set(player, "soul", soulObj);
        player.cam = cam;
        player.gmax = 1.5f;
        Set(player, "isEnable", true);
        Set(player, "hstrt", 1.5f);
        Set(player, "hend", 3f);
        Set(player, "kabeka", playerObj);
        Set(player, "utx", uitexs);
        Set(player, "gah", heat);
        Set(player, "gkr", ammo);
        Set(player, "seta", se);
        Set(player, "keys", new[] { btncr });
        player.paub = pauseB.GetComponent<Button>();
        Art(player);
        camObj.GetComponent<camerasys>().plr = playerObj;
        Set(camObj.GetComponent<camerasys>(), "don", 1f);
        Set(camObj.GetComponent<camerasys>(), "syoso", 0.5f);
        tutorial.cam = camObj;

        // starter last: its Awake reads the objects above.
        var starter = system.AddComponent<starter>();
        Set(starter, "ggg", ammo);
        Set(starter, "mvv", mover);
        Set(starter, "we", wall);
        Set(starter, "tt", tutorial);
        Set(starter, "ads", bgm.GetComponent<AudioSource>());
        Set(starter, "cams", new[] { cam, cam });
        Art(starter);
    }

    /// <summary>A stage piece prefab: its scripts with the parts they look up and blank art.</summary>
    public static GameObject Piece(string name, params System.Type[] scripts) =>
        Prefab(name, new[] { typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Animator), typeof(BoxCollider2D), typeof(AudioSource) }.Concat(scripts).ToArray());

    /// <summary>The tutorial's hint panel prefab: a frame with text and image, a pause button, and
    /// the page buttons under "ok".</summary>
    static GameObject HintPanel()
    {
        return EngineHost.Prefab("hint_panel", p =>
        {
            p.AddComponent<RectTransform>(); p.AddComponent<Animator>(); p.AddComponent<CanvasGroup>();
            var waku = Child(p, "waku", typeof(RectTransform));
            Child(waku, "text", typeof(RectTransform), typeof(Text));
            Child(waku, "i", typeof(RectTransform), typeof(Image));
            Child(p, "pa", typeof(RectTransform));
            Child(p, "bt", typeof(RectTransform), typeof(Image), typeof(Button));
            var ok = Child(p, "ok", typeof(RectTransform), typeof(CanvasGroup));
            Child(Child(ok, "rig", typeof(RectTransform)), "b", typeof(RectTransform), typeof(Button));
            Child(Child(ok, "lef", typeof(RectTransform)), "b", typeof(RectTransform), typeof(Button));
            Child(Child(ok, "dorek", typeof(RectTransform)), "t", typeof(RectTransform), typeof(Text));
        });
    }
}
