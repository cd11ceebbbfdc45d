/*
 * Drives the front-end scenes through the engine host: the opening cutscene, the title, the menu
 * pages, settings, the help guide, save deletion, records, achievements, the encyclopedia, the
 * back key and sharing. Each test builds its objects with the SceneKit and MenuScene helpers and
 * opens a named scene with SceneKit.Open. It then advances time with EngineHost.Step, counted in
 * frames, or EngineHost.Run, counted in seconds. Input arrives as CrossPlatformInputManager button
 * releases, Input key or mouse presses, or direct OnPointerClick calls. Each test checks
 * PlayerPrefs, als statics, UI values or the loaded level, and most end by checking that
 * EngineHost.errors is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using Xunit;

public class OpeningTests : TestBase
{
    // J1: opening.OnEnable starts "OP"; the cutscene plays through and loads the next scene.
    [Theory]
    [InlineData(0, "game")]
    [InlineData(1, "menu")]
    public void CutscenePlaysThroughAndLoadsTheNextScene(int seen, string next)
    {
        // For seen = 0 the key stays unset, so this is a first viewing; both rows still expect
        // "opening" to read 1 at the end.
        if (seen > 0) PlayerPrefs.SetInt("opening", seen);
        SceneKit.Obj("op", null, typeof(AudioSource), typeof(opening));
        SceneKit.Open("opening");
        // The cutscene must still be in "opening" after 55 s and must have loaded its next scene
        // by 65 s, which pins the load inside that ten-second window.
        EngineHost.Run(55);
        Assert.Equal("opening", Application.loadedLevelName);
        EngineHost.Run(10);

        Assert.Empty(EngineHost.errors);
        Assert.Equal(next, Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("opening"));
    }
}

public class TitleTests : TestBase
{
    // J2: the title fades in (booler), the first-run questions save "language" and "tutorial",
    // the title fades out and the fader loads the opening.
    [Fact]
    public void FirstRunAnswersAreSavedAndTheOpeningLoads()
    {
        var fad = MenuScene.Fader();
        var ttl = MenuScene.Title(MenuScene.Starter());
        var h = MenuScene.Hatena(MenuScene.Sounds(), fad, ttl);
        SceneKit.Open("menu");
        // One frame passes after Open before booler is called.
        EngineHost.Step();
        ttl.booler();
        EngineHost.Run(0.6f);
        // The last argument is a precision of one decimal place, so an alpha of 0.96 would still
        // pass as 1.
        Assert.Equal(1f, ttl.cv.alpha, 1);
        Assert.True(ttl.cv.interactable);

        // The language answer comes before the tutorial answer. TutorNot(true) is expected to have
        // stored language 2 both in PlayerPrefs and in als.word, and to have set the help
        // animator's "help" bool.
        h.LangKakuni();
        h.TutorNot(true);
        Assert.Equal(2, PlayerPrefs.GetInt("language"));
        Assert.Equal(2, als.word);
        Assert.True(h.GetComponent<Animator>().GetBool("help"));
        h.TutorNot(false);
        Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
        // Half a second after the last answer the title has faded to zero. By 1.1 s the fader has
        // loaded "opening", because no "opening" key was set on this first run.
        EngineHost.Run(0.5f);
        Assert.True(ttl.cv.alpha <= 0);
        EngineHost.Run(0.6f);

        Assert.Empty(EngineHost.errors);
        Assert.Equal("opening", Application.loadedLevelName);
    }

    // J2: button "game" fades the title out; a returning player (opening seen) goes straight to the game.
    [Fact]
    public void GameButtonFadesOutAndAReturningPlayerStartsTheGame()
    {
        // With "opening" at 1 the cutscene counts as seen, so this run ends in "game" instead of
        // "opening".
        PlayerPrefs.SetInt("opening", 1);
        var fad = MenuScene.Fader();
        var ttl = MenuScene.Title(MenuScene.Starter());
        var h = MenuScene.Hatena(MenuScene.Sounds(), fad, ttl);
        SceneKit.Open("menu");
        ttl.booler();
        // The title gets a full second to fade in before the "game" button is released.
        EngineHost.Run(1);
        CrossPlatformInputManager.SetButtonUp("game");
        EngineHost.Run(0.6f);
        Assert.True(ttl.cv.alpha <= 0);
        Assert.True(fad.animator.GetBool("touch"));
        // TutKakuni answers the remaining prompt; 1.1 s later the level must be "game".
        h.TutKakuni();
        EngineHost.Run(1.1f);

        Assert.Empty(EngineHost.errors);
        Assert.Equal("game", Application.loadedLevelName);
    }
}

public class MenuTests : TestBase
{
    // J3: "st" shows only once the boss is beaten; a row built by InfiniteScroll calls menuact.ButtonAct; its page fades in with its title,
    // while an entry whose help is not yet seen opens the help pop-up first; page buttons choose
    // ps[num] and "m_back" fades back to the list.
    [Fact]
    public void RowsAndPageButtonsShowThePageWithItsTitle()
    {
        var bts = MenuScene.Sounds();
        var hel = MenuScene.Hatena(bts);
        var entries = new MenuContents[8];
        // Eight entries named page0..page7, numbered 1..8; only entry 2 has the last argument
        // true. Row 3 (number 4) is expected to show "page3" and turn on ps[4], so an entry's
        // number picks the page.
        for (int i = 0; i < 8; i++) entries[i] = new MenuContents("page" + i, null, i + 1, i == 2);
        PlayerPrefs.SetInt("alive", 1);  // a survived run, but the boss never beaten
        var m = MenuScene.Menu(bts, hel, MenuScene.Back(bts), entries);
        var st = SceneKit.Get<GameObject>(m, "st");
        // st is turned off by hand, so the check after the first frame shows that the menu left it
        // off, with a survived run saved but no boss beaten.
        st.SetActive(false);
        SceneKit.Open("menu");
        EngineHost.Step();
        Assert.False(st.activeSelf);
        var rows = GameObject.Find("list").GetComponentsInChildren<Button>();

        // The null event data is fine here, because the stub's Button ignores its argument and
        // checks only that the button is active and interactable.
        rows[2].OnPointerClick(null);
        EngineHost.Run(0.5f);
        Assert.True(hel.GetComponent<Animator>().GetBool("open"));
        // Row 2 opens the help pop-up instead of its page, so the title stays "menu".
        Assert.Equal("menu", m.title.text);
        rows[3].OnPointerClick(null);
        EngineHost.Run(0.5f);
        Assert.Equal("page3", m.title.text);
        // cvs[1] is the page's CanvasGroup, which has faded fully in after 0.5 s.
        Assert.Equal(1f, m.cvs[1].alpha);
        Assert.True(m.ps[4].activeSelf);

        CrossPlatformInputManager.SetButtonUp("m_back");
        EngineHost.Run(0.5f);
        // After "m_back" the list's group cvs[0] is back at full alpha and the page ps[4] is off.
        Assert.Equal(1f, m.cvs[0].alpha);
        Assert.False(m.ps[4].activeSelf);
        // "config" and "acting" are released in the same frame; together they open the settings
        // page ps[0], titled "setting".
        CrossPlatformInputManager.SetButtonUp("config");
        CrossPlatformInputManager.SetButtonUp("acting");
        EngineHost.Run(0.5f);
        Assert.Equal("setting", m.title.text);
        Assert.True(m.ps[0].activeSelf);
        Assert.Empty(EngineHost.errors);
    }
}

public class SettingsTests : TestBase
{
    // J4: slider values reach als and the mixer, "lang" toggles the language and "m_c" saves all.
    [Fact]
    public void SlidersReachAlsAndTheMixerAndTheSaveButtonStoresThem()
    {
        PlayerPrefs.SetInt("language", 2);
        // Both values are saved before the scene opens; the first frame is expected to load -10
        // into the BGM slider.
        PlayerPrefs.SetFloat("BGMmax", -10f);
        var mixer = new UnityEngine.Audio.AudioMixer();
        var s = MenuScene.Settings(mixer);
        SceneKit.Open("menu");
        EngineHost.Step();
        Assert.Equal(-10f, s.BGMer.value);

        // The stub's Slider clamps to minValue..maxValue, which default to 0..1, so
        // MenuScene.Settings must give these sliders ranges that reach -30. Otherwise -20 would be
        // stored as 0.
        s.BGMer.value = -20f;
        s.SEer.value = -30f;
        s.Shad.value = -1f;
        s.rvs.value = 1f;
        s.tuto.value = -1f;
        // "lang" toggles the saved language 2 to 1, and the label then reads "jpn".
        CrossPlatformInputManager.SetButtonUp("lang");
        EngineHost.Step(3);
        Assert.Equal(-20f, als.bgmmax);
        // GetFloat must both succeed and return -30, which shows that the SE slider reached the
        // mixer's "SE" parameter.
        Assert.True(mixer.GetFloat("SE", out var se) && se == -30f);
        Assert.Equal(1, als.word);
        Assert.Equal("jpn", s.lang.text);
        // After "m_c" every value is in PlayerPrefs: the float sliders as floats, rvs 1 as the int
        // "sakasa" 1, tuto -1 as "tutorial" -1 and the toggled language 1.
        CrossPlatformInputManager.SetButtonUp("m_c");
        EngineHost.Step(2);

        Assert.Equal(-20f, PlayerPrefs.GetFloat("BGMmax"));
        Assert.Equal(-30f, PlayerPrefs.GetFloat("SEmax"));
        Assert.Equal(-1f, PlayerPrefs.GetFloat("Shader_"));
        Assert.Equal(1, PlayerPrefs.GetInt("sakasa"));
        Assert.Equal(-1, PlayerPrefs.GetInt("tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        Assert.Empty(EngineHost.errors);
    }
}

public class HelpTests : TestBase
{
    // J5: Bt_l/Bt_r step lines and pages in the chosen language; every line of the last page shows,
    // then the next press closes the guide and saves "helped"; a topic of the list shows its texts.
    [Fact]
    public void GuideStepsEveryLineThenClosesAndSavesHelped()
    {
        PlayerPrefs.SetInt("language", 2);
        // The language is set both in PlayerPrefs and in als.word; every expected guide text
        // carries the "e" prefix.
        als.word = 2;
        var bts = MenuScene.Sounds();
        var m = MenuScene.Menu(bts, MenuScene.Hatena(bts), MenuScene.Back(bts));
        var g = MenuScene.Guide(m);
        SceneKit.Open("menu");
        CrossPlatformInputManager.SetButtonUp("help");
        CrossPlatformInputManager.SetButtonUp("acting");
        EngineHost.Step(2);

        // Two steps right and two steps left must land back on the first line, "e0.0", so Bt_l
        // undoes Bt_r.
        g.Bt_r(); g.Bt_r(); g.Bt_l(); g.Bt_l();
        EngineHost.Step();
        Assert.Equal("e0.0", g.tbs.text);
        var shown = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 17; i++) { g.Bt_r(); EngineHost.Step(); shown.Add(g.tbs.text); }
        Assert.Equal("e1.0 e1.1 e2.0 e2.1 e2.2 e3.0 e4.0 e4.1 e5.0 e5.1 e5.2 e6.0 e7.0 e7.1 e8.0 e8.1 e8.2", string.Join(" ", shown));
        // Showing e8.2, the last line of the last page, still leaves "helped" at 0; only the next
        // press, with nothing left to show, saves it as 1.
        Assert.Equal(0, PlayerPrefs.GetInt("helped"));
        g.Bt_r();
        Assert.Equal(1, PlayerPrefs.GetInt("helped"));
        EngineHost.Run(0.5f);
        Assert.Equal("menu", m.title.text);
        Assert.False(m.ps[1].activeSelf);

        // A row of the topic list shows its topic in the chosen language.
        var topics = SceneKit.Obj("topics", null, typeof(ScrollRect));
        var hn = topics.AddComponent<help_naiyou>();
        // Each titler holds four strings; with language 2 the second and the fourth ("e1" and
        // "ne1") are expected as the title and the body.
        hn.tt.Add(new help_naiyou.titler("j0", "e0", "nj0", "ne0"));
        hn.tt.Add(new help_naiyou.titler("j1", "e1", "nj1", "ne1"));
        SceneKit.Set(hn, "rctp", SceneKit.Child(topics, "body", typeof(RectTransform), typeof(Text)).transform);
        SceneKit.Art(hn);
        var list = SceneKit.Child(topics, "list", typeof(RectTransform));
        list.AddComponent<InfiniteScroll>().itemPrototype = (RectTransform)SceneKit.Child(list, "row", typeof(RectTransform), typeof(Button)).transform;
        SceneKit.Set(list.AddComponent<_2ItemControllerLimited>(), "hen", hn);
        // Open is called again now that the topic list exists, and a frame runs before its rows
        // are clicked.
        SceneKit.Open("menu");
        EngineHost.Step();
        list.GetComponentsInChildren<Button>()[1].OnPointerClick(null);
        // Clicking row 1 must set the title and the body text, and must bring the body's
        // CanvasGroup rctcg to alpha 1. The test never assigns rctcg, so help_naiyou has to find
        // it itself.
        Assert.Equal(("e1", "ne1", 1f), (SceneKit.Get<Text>(hn, "ttl").text, SceneKit.Get<RectTransform>(hn, "rctp").GetComponent<Text>().text, SceneKit.Get<CanvasGroup>(hn, "rctcg").alpha));
        Assert.Empty(EngineHost.errors);
    }
}

public class DeleteTests : TestBase
{
    // J6: each "del_y" steps the prompts; at the fourth all saved data is gone and the menu reloads.
    [Fact]
    public void FourthYesDeletesAllSavedDataAndReloadsTheMenu()
    {
        PlayerPrefs.SetInt("alive", 3);
        // An int and a float are both saved, so the deletion is seen to clear both kinds of entry.
        PlayerPrefs.SetFloat("timeattack", 90f);
        als.word = 2;
        string loaded = null;
        // The scene name that a load asks for is caught in loaded.
        EngineHost.sceneBuilder = n => loaded = n;
        var d = SceneKit.Obj("delete").AddComponent<deleter>();
        d.fel = MenuScene.Fader();
        SceneKit.Art(d);
        SceneKit.Open("menu");
        var texts = new System.Collections.Generic.List<string>();
        // Each pass runs a frame, reads the prompt and then releases "del_y", so the four texts
        // are the prompts before the first through the fourth release.
        for (int i = 0; i < 4; i++)
        {
            EngineHost.Step();
            texts.Add(d.tex.text);
            CrossPlatformInputManager.SetButtonUp("del_y");
        }
        Assert.Equal(new[] { "Do you want \nto delete save data?", "Really?", "This operation can not\n be undone.", "Push the button." }, texts);
        // Right after the fourth release the data is still there; it goes in the frame that
        // follows, which also shows "deleted.".
        Assert.True(PlayerPrefs.HasKey("alive"));
        EngineHost.Step();
        Assert.Equal("deleted.", d.tex.text);
        Assert.False(PlayerPrefs.HasKey("alive") || PlayerPrefs.HasKey("timeattack"));
        // 1.1 s after the deletion the fader has asked for "menu" again.
        EngineHost.Run(1.1f);

        Assert.Equal("menu", loaded);
        Assert.Empty(EngineHost.errors);
    }
}

public class RecordTests : TestBase
{
    // J7: in "menu" record.Awake shows the saved stats (the best time as mm:ss:cc); krmnum the karma.
    [Fact]
    public void MenuShowsSavedStatsAndKarma()
    {
        // 125.5 s is 2 min 5.5 s, which the record shows as "02:05:50" (minutes, seconds,
        // hundredths); death 7 and alive 2 follow, each on its own line, in the order of saves.
        PlayerPrefs.SetFloat("timeattack", 125.5f);
        PlayerPrefs.SetInt("death", 7);
        PlayerPrefs.SetInt("alive", 2);
        PlayerPrefs.SetInt("karma", 1234);
        var go = MenuScene.Starter().gameObject;
        var r = go.AddComponent<record>();
        SceneKit.Set(r, "saves", new[] { "timeattack", "death", "alive" });
        SceneKit.Art(r);
        var k = SceneKit.Add<krmnum>(go);
        SceneKit.Open("menu");
        EngineHost.Step();

        Assert.Equal("02:05:50\n7\n2\n", SceneKit.Get<Text>(r, "tex").text);
        // Karma 1234 is shown after a leading colon.
        Assert.Equal(":1234", k.tex.text);
        Assert.Empty(EngineHost.errors);
    }
}

public class AchievementTests : TestBase
{
    // J8: one node per acvData, achieved or locked from the saved values; a click shows title,
    // text and progress in the chosen language.
    [Fact]
    public void NodesShowSavedStateAndAClickShowsTheDetails()
    {
        PlayerPrefs.SetInt("kills", 10);
        PlayerPrefs.SetInt("death", 3);
        PlayerPrefs.SetFloat("timeattack", 125.5f);
        als.word = 2;
        var node = SceneKit.Prefab("node", typeof(RectTransform), typeof(Image), typeof(Button));
        SceneKit.Child(node, "img", typeof(RectTransform), typeof(Image));
        var go = SceneKit.Obj("achieve");
        var detail = SceneKit.Child(go, "detail");
        foreach (var n in new[] { "title", "tex", "seika" }) SceneKit.Child(detail, n, typeof(Text));
        var a = go.AddComponent<achvementer>();
        // Against kills 10, death 3 and timeattack 125.5: kills reaches 10, death stays short of
        // 10, and the third entry's true flag makes 125.5 under 300 count as achieved.
        a.ac.Add(new acvData("t0", "killer", "kills", "f0", "kill 10", 10, false));
        a.ac.Add(new acvData("t1", "dier", "death", "f1", "die 10", 10, false));
        a.ac.Add(new acvData("t2", "fast", "timeattack", "f2", "under 5 min", 300, true));
        var bts = MenuScene.Sounds();
        a.hhh = MenuScene.Hatena(bts);
        var adm = MenuScene.Back(bts);
        SceneKit.Set(a, "node", node);
        SceneKit.Set(a, "hobj", detail);
        SceneKit.Set(a, "adm", adm);
        SceneKit.Art(a);
        SceneKit.Open("menu");
        EngineHost.Step();

        var nodes = SceneKit.Get<RectTransform>(a, "irel").GetComponentsInChildren<Button>();
        Assert.Equal(3, nodes.Length);
        var hatena = SceneKit.Get<Sprite>(a, "hatena");
        // Only the locked entry (death, 3 of 10) shows the hatena sprite, giving false, true,
        // false.
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(nodes, b => b.transform.FindChild("img").GetComponent<Image>().sprite == hatena));
        nodes[1].OnPointerClick(null);
        // A locked entry masks its title and gives its progress as value/target, here "3/10".
        Assert.Equal("XXXXXXXXX", detail.transform.FindChild("title").GetComponent<Text>().text);
        Assert.Equal("3/10", detail.transform.FindChild("seika").GetComponent<Text>().text);
        nodes[2].OnPointerClick(null);
        Assert.Equal("fast", detail.transform.FindChild("title").GetComponent<Text>().text);
        Assert.Equal("under 5 min", detail.transform.FindChild("tex").GetComponent<Text>().text);
        // The time entry shows its progress as a formatted time, not as a fraction.
        Assert.Equal("02:05:50", detail.transform.FindChild("seika").GetComponent<Text>().text);
        Assert.True(a.hhh.GetComponent<Animator>().GetBool("open"));
        // The click is also expected to open the hatena pop-up and to leave the back-key object's
        // "now" at 6.
        Assert.Equal(6, SceneKit.Get<int>(adm, "now"));
        Assert.Empty(EngineHost.errors);
    }
}

public class EncyclopediaTests : TestBase
{
    // J9: zukancontroller.Start builds 22 entries; a click releases that entry's "zukanN" button.
    [Fact]
    public void TwentyTwoEntriesAndAClickReleasesItsButton()
    {
        var entry = SceneKit.Prefab("entry", typeof(RectTransform), typeof(Image), typeof(Button), typeof(ButtonHandler));
        var z = SceneKit.Obj("zukan", null, typeof(RectTransform)).AddComponent<zukancontroller>();
        SceneKit.Set(z, "prefab", entry.transform);
        SceneKit.Art(z);
        SceneKit.Open("menu");
        EngineHost.Step();

        var entries = z.GetComponentsInChildren<Button>();
        Assert.Equal(22, entries.Length);
        Assert.Equal(z.sss[5], entries[5].GetComponent<Image>().sprite);
        entries[5].OnPointerClick(null);
        EngineHost.Step();
        // The click is read as a release of "zukan5" on the next frame; "zukan21", the last of the
        // 22 entries, is not released.
        Assert.True(CrossPlatformInputManager.GetButtonUp("zukan5"));
        Assert.False(CrossPlatformInputManager.GetButtonUp("zukan21"));
        Assert.Empty(EngineHost.errors);
    }
}

public class BackKeyTests : TestBase
{
    // J15: Escape closes the page NowPage recorded, then the menu panel (saving the settings),
    // then toggles the quit dialog on the menu itself.
    [Fact]
    public void EscapeClosesTheTopPageThenTogglesTheQuitDialog()
    {
        var bts = MenuScene.Sounds();
        var adm = MenuScene.Back(bts);
        var m = MenuScene.Menu(bts, MenuScene.Hatena(bts), adm);
        var pam = SceneKit.Obj("panel", null, typeof(Animator), typeof(panelmover)).GetComponent<panelmover>();
        var set = MenuScene.Settings(new UnityEngine.Audio.AudioMixer());
        // The back-key object gets the menu, the panel and the settings that successive Escapes
        // close.
        SceneKit.Set(adm, "mea", m);
        SceneKit.Set(adm, "pam", pam);
        SceneKit.Set(adm, "setsy", set);
        SceneKit.Open("menu");
        EngineHost.Step();
        // The panel is marked open by hand, so the second Escape has something to close.
        pam.animator.SetBool("open", true);
        GameObject.Find("list").GetComponentsInChildren<Button>()[3].OnPointerClick(null);
        EngineHost.Run(0.5f);
        Assert.Equal(1f, m.cvs[1].alpha);
        var quit = adm.GetComponent<android_back_key>().anim;

        // The first Escape closes only the page that row 3 opened; the panel stays open.
        Input.PressKey(KeyCode.Escape);
        EngineHost.Run(0.5f);
        Assert.Equal("menu", m.title.text);
        Assert.Equal(1f, m.cvs[0].alpha);
        Assert.True(pam.animator.GetBool("open"));
        Input.PressKey(KeyCode.Escape);
        EngineHost.Step();
        Assert.False(pam.animator.GetBool("open"));
        // This test never sets BGMmax, so its presence shows that closing the panel saved the
        // settings.
        Assert.True(PlayerPrefs.HasKey("BGMmax"));
        Assert.False(quit.GetBool("open"));
        // With the page and the panel closed, each further Escape toggles the quit dialog's
        // "open".
        Input.PressKey(KeyCode.Escape);
        EngineHost.Step();
        Assert.True(quit.GetBool("open"));
        Input.PressKey(KeyCode.Escape);
        EngineHost.Step();
        Assert.False(quit.GetBool("open"));
        Assert.Empty(EngineHost.errors);
    }

    // J15: Escape on the soul colour panel (page 5) closes it and stops its colour particles.
    [Fact]
    public void EscapeOnTheColourPanelStopsItsParticles()
    {
        var t = MenuShopScene.OpenMemoryTree(typeof(ItemControllerLimited));
        var adm = MenuScene.Back(MenuScene.Sounds());
        SceneKit.Set(adm, "met", t.tree);
        SceneKit.Set(adm, "sta", t.colours);
        SceneKit.Set(adm, "staha", t.colours.hate);
        SceneKit.Open("menu");
        MenuShopScene.Click(SceneKit.Get<Button[]>(t.tree, "btns")[4]);
        // ScroolNow is called after the colour panel is clicked open, and the panel gets 0.5 s
        // before Escape.
        adm.ScroolNow();
        EngineHost.Run(0.5f);

        Input.PressKey(KeyCode.Escape);
        EngineHost.Step();
        // pks false means the colour particles have stopped.
        Assert.False(t.colours.pks);
        Assert.Empty(EngineHost.errors);
    }
}

public class ShareTests : TestBase
{
    // J16: "shr" takes the screenshot and, in "game", shares the chosen language's hashtag with it.
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ShareButtonTakesAScreenshotAndSharesIt(int word)
    {
        als.word = word;
        // SocialConnector.shared may already hold entries, so the new share is found by index and
        // count relative to before.
        int before = SocialConnector.shared.Count;
        SceneKit.Obj("share", null, typeof(tweetsys));
        SceneKit.Open("game");
        CrossPlatformInputManager.SetButtonUp("shr");
        EngineHost.Step();
        Assert.Equal(new[] { "image.png" }, Application.screenshots);
        EngineHost.Run(1.1f);

        Assert.Equal(before + 1, SocialConnector.shared.Count);
        var (text, tag, image) = SocialConnector.shared[before];
        // The shared image path is the screenshot's name under persistentDataPath.
        Assert.Equal(Application.persistentDataPath + "/image.png", image);
        Assert.StartsWith("#", tag);
        // With word 2 every character of the hashtag is below 128; with word 1 at least one
        // character must be 128 or above.
        Assert.Equal(word == 2, System.Linq.Enumerable.All(tag, c => c < 128));
    }
}
