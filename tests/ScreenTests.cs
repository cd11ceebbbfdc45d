using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class ScreenTests : TestBase
{
    // J23: the slot bars follow the bought slots; eating an enemy fills hunger; at full the picker opens with its blast and stops time,
    // the chosen skill is owned, hunger empties, and the close animation lets time run again.
    [Fact]
    public void EatingToFullOpensThePickerAndTheChosenSkillIsOwned()
    {
        PlayerPrefs.SetInt("sklst", 17);  // eatmax 3: one tribe-0 meal fills it
        PlayerPrefs.SetInt("slotnum", 4);  // four bought slots: one bar of four icons
        var s = ScreenScene.Build();
        Assert.Equal(new Vector2(3 + 16 * 4, 20), Get<GameObject>(s.skills, "_slo_1").GetComponent<RectTransform>().sizeDelta);
        Assert.False(Get<GameObject>(s.skills, "_slo_2").activeSelf);
        for (int i = 0; i < s.skills.sk.Count; i++) s.skills.sk[i].power = 0.5f;
        var enemy = ObjectPool.instance.GetGameObject(s.enemies.ene[0].prf, Vector3.zero, Quaternion.identity);
        EngineHost.Step(2);
        enemy.GetComponent<enemy_hp>().hp = 1;

        enemy.SendMessage("OnTriggerEnter2D", s.soulObj.GetComponent<Collider2D>());
        Assert.Equal(3, als.eatnum);
        EngineHost.Step(2);

        Assert.Equal(0f, Time.timeScale);
        Assert.True(s.shopObj.GetComponent<Animator>().GetBool("open"));
        Assert.True(ObjectPool.instance.pooledGameObjects["manpukublz"][0].activeSelf);
        var offered = Get<int[]>(s.skills, "selnum");
        Assert.Equal(3, new System.Collections.Generic.HashSet<int>(offered).Count);

        s.skills.sk_b(1);
        s.skills.Get_skill_();
        s.shopObj.SendMessage("Disabler_sk");
        EngineHost.Step(2);

        Assert.True(als.sk_act[offered[1]]);
        Assert.Equal(0.5f, als.skl_n[offered[1]]);
        Assert.Equal(0, als.eatnum);
        Assert.Equal(5, als.eatmax);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(EngineHost.errors);
    }

    // J24: the soul touching the offering opens the shop with three different items; buying one
    // takes its price and applies it, too little karma takes nothing, and closing lets time run.
    [Fact]
    public void OfferingOpensTheShopAndBuyingTakesKarmaAndSellsOut()
    {
        var s = ScreenScene.Build();
        foreach (var d in s.shopObj.GetComponent<shop_database>().sd) { d.ID = 6; d.ste = 2; d.nedan = 300; }
        var off = Obj("offering", null, typeof(SpriteRenderer), typeof(ParticleSystem), typeof(offering));
        off.GetComponent<offering>().prs = off.GetComponent<ParticleSystem>();
        Open("game");
        EngineHost.Step(2);

        off.SendMessage("OnTriggerEnter2D", s.soulObj.GetComponent<Collider2D>());
        EngineHost.Run(0.5f);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(s.shopObj.GetComponent<Animator>().GetBool("shop"));
        var offered = Get<int[]>(s.shop, "selnum");
        Assert.Equal(3, new System.Collections.Generic.HashSet<int>(offered).Count);

        als.krmnum = 500;
        float max = als.plrhp_max;
        s.shop.sk_b(0);
        s.shop.Buy_act();
        Assert.Equal(500 - s.shopObj.GetComponent<shop_database>().sd[offered[0]].nedan, als.krmnum);
        Assert.Equal(max + 2, als.plrhp_max);
        Assert.True(Get<bool[]>(s.shop, "buyed")[0]);
        s.shop.sk_b_side(1);
        s.shop.Buy_act();
        Assert.Equal(500 - s.shopObj.GetComponent<shop_database>().sd[offered[0]].nedan, als.krmnum);
        Assert.False(Get<bool[]>(s.shop, "buyed")[1]);

        s.shop.CloseBurron();
        Assert.False(s.shopObj.GetComponent<Animator>().GetBool("shop"));
        s.shopObj.SendMessage("Disabler_sh");
        EngineHost.Step(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(s.shop.Back.activeSelf);
        Assert.Empty(EngineHost.errors);
    }

    // The prayer shrine with its table: row r (bet 100 * (r + 1)) gives stat x by r + 1 in every slot.
    static GameObject Shrine(GameScene s, int stat)
    {
        for (int r = 0; r < s.pray.pra.Count; r++)
            s.pray.pra[r].ste = new[] { new Vector2(stat, r + 1), new Vector2(stat, r + 1), new Vector2(stat, r + 1), new Vector2(stat, r + 1) };
        var shrine = Obj("prayer", null, typeof(SpriteRenderer), typeof(prayer));
        Open("game");
        EngineHost.Step(2);
        shrine.SendMessage("OnTriggerEnter2D", s.soulObj.GetComponent<Collider2D>());
        EngineHost.Run(1.5f);
        return shrine;
    }

    // J25: the soul touching the prayer opens the shrine; the bet steps by 100 up to 400, the
    // prayer takes it and applies the drawn boost, and the shrine closes with time running again.
    [Fact]
    public void PrayerTakesTheBetAndAppliesTheDrawnBoost()
    {
        var s = ScreenScene.Build();
        als.krmnum = 450;
        Shrine(s, 2);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(s.shopObj.GetComponent<Animator>().GetBool("pray"));

        for (int i = 0; i < 5; i++) s.pray.SideButton(1);
        Assert.Equal("#400/400", s.pray.nedan.text);
        s.pray.GetPray();
        Assert.Equal(50, als.krmnum);
        Assert.Equal(4, als.ap);
        EngineHost.Run(1f);
        Assert.False(s.shopObj.GetComponent<Animator>().GetBool("pray"));

        s.shopObj.SendMessage("Disabler_pr");
        EngineHost.Step(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(EngineHost.errors);
    }

    // J25: a health boost at full health raises the maximum by one and refills (GetPray's rule).
    [Fact]
    public void HealthPrayerAtFullHealthRaisesTheMaximum()
    {
        var s = ScreenScene.Build();
        als.krmnum = 100;
        Shrine(s, 0);
        s.pray.SideButton(1);
        s.pray.GetPray();
        Assert.Equal(7f, als.plrhp_max);
        Assert.Equal(7f, als.plrhp);
    }

    static void Press(string button, int frames = 2)
    {
        UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonUp(button);
        EngineHost.Step(frames);
    }

    // J27: "pause" stops time and "res" resumes it; while alive "ret"/"bac" ask first (c_tex), "c_x"
    // and "c_cls" cancel, and "c_o" confirms: the menu loads.
    [Fact]
    public void PauseButtonsStopResumeAndConfirmBeforeLeaving()
    {
        var s = ScreenScene.Build();
        var ask = Obj("c_tex", null, typeof(RectTransform), typeof(Text), typeof(c_tex)).GetComponent<c_tex>();
        ask.tex = ask.GetComponent<Text>();
        var menu = Obj("pause_menu", null, typeof(RectTransform), typeof(Animator), typeof(pause_texact)).GetComponent<pause_texact>();
        Open("game");
        EngineHost.Step(2);
        string loaded = null;
        EngineHost.sceneBuilder = n => loaded = n;

        Press("pause");
        Assert.Equal(0f, Time.timeScale);
        Press("res");
        Assert.Equal(1f, Time.timeScale);

        Press("pause");
        Press("ret");
        Assert.Equal("やりなおす?", ask.tex.text);
        EngineHost.Run(0.5f);
        Assert.Same(menu.ff[1], menu.texs[1].font);
        Press("c_x");
        Press("c_cls");
        Assert.Same(menu.ff[0], menu.texs[1].font);
        Press("c_o");
        EngineHost.Run(1.5f);
        Assert.Null(loaded);

        Press("pause");
        Press("bac");
        Assert.Equal("タイトルにもどる?", ask.tex.text);
        Press("c_o");
        EngineHost.Run(1.2f);
        Assert.Equal("menu", loaded);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(EngineHost.errors);
    }

    // J27: Escape opens the pause menu through android_back_game and a second Escape closes it.
    [Fact]
    public void EscapeOpensAndClosesThePauseMenu()
    {
        var s = ScreenScene.Build();
        var panel = Obj("pause_panel", null, typeof(RectTransform), typeof(Animator), typeof(panelmover)).GetComponent<panelmover>();
        Set(s.pause, "anim", panel.GetComponent<Animator>());
        var back = Obj("back_key", null).AddComponent<android_back_game>();
        Set(back, "pan", panel); Set(back, "btss", Object.FindObjectOfType<button_sounds>());
        Art(back);
        Open("game");
        EngineHost.Step(2);

        Input.PressKey(KeyCode.Escape);
        EngineHost.Step(2);
        Assert.True(s.pause.pnow);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(panel.animator.GetBool("open"));

        Input.PressKey(KeyCode.Escape);
        EngineHost.Step(2);
        Assert.False(s.pause.pnow);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(panel.animator.GetBool("open"));
        Assert.Empty(EngineHost.errors);
    }
}
