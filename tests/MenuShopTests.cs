using UnityEngine;
using UnityEngine.UI;
using Xunit;
using UnityEngine.EventSystems;
using static SceneKit;
using static MenuShopScene;

public class SoundTestTests : TestBase
{
    // J13: bgmSeni steps through the tracks (wrapping both ways) showing title, text and image;
    // bgmPlay pauses and goes on where it paused; the slider seeks.
    [Fact]
    public void StepsPlaysPausesAndSeeks()
    {
        var m = MenuShopScene.Music(3);
        var t = MenuShopScene.SoundTest();
        Open("menu");
        EngineHost.Step(2);
        var src = m.GetComponent<AudioSource>();
        Assert.True(src.isPlaying);

        t.bgmSeni(-1);
        Assert.Equal("2. track2", Get<Text>(t, "ttl").text);
        Assert.Equal("about2", Get<Text>(t, "abt").text);
        Assert.Same(m.bs[2].img, Get<Image>(t, "mtf").sprite);
        Assert.Same(m.bs[2].oto, src.clip);
        t.bgmSeni(1);
        Assert.Equal("0. track0", Get<Text>(t, "ttl").text);

        EngineHost.Run(3f);
        t.bgmPlay();
        Assert.False(src.isPlaying);
        t.bgmPlay();
        Assert.True(src.isPlaying);
        Assert.Equal(3f, src.time, 1);

        t.SliderTouch();
        Get<Slider>(t, "sld").value = 42f;
        t.SliderOut();
        Assert.True(src.isPlaying);
        Assert.Equal(42f, src.time, 1);
    }
}

public class SkillSlotTests : TestBase
{
    static skill_slotet Panel(int karma, int slots)
    {
        PlayerPrefs.SetInt("karma", karma);
        PlayerPrefs.SetInt("slotnum", slots);
        MenuShopScene.Starter();
        var s = MenuShopScene.Slots();
        Open("menu");
        EngineHost.Step(2);
        s.BtnAct(true);
        EngineHost.Run(0.5f);
        return s;
    }

    // A tap arms the buy button; holding it a second and releasing buys.
    static void HoldBuy(skill_slotet s)
    {
        s.Nagaoshi(true); s.Nagaoshi(false);
        s.Nagaoshi(true);
        EngineHost.Run(1.2f);
        s.Nagaoshi(false);
    }

    // J12: holding buy adds one slot for its price and saves the count and the karma left.
    [Fact]
    public void HoldingBuyAddsASlotForKarma()
    {
        var s = Panel(2500, 3);
        HoldBuy(s);

        Assert.Empty(EngineHost.errors);
        Assert.Equal(4, PlayerPrefs.GetInt("slotnum"));
        Assert.Equal(1500, PlayerPrefs.GetInt("karma"));
        Assert.Equal(1500, als.alkrm);
        Assert.Equal("#:2000", Get<Text>(s, "kakt").text);
    }

    // Without the price in karma, or at 11 slots, the popup shows and nothing is taken.
    [Theory]
    [InlineData(500, 3, "")]
    [InlineData(99999, 11, "slot is the largest!")]
    public void ShortKarmaOrFullSlotsSellNothing(int karma, int slots, string popup)
    {
        PlayerPrefs.SetInt("language", 2);
        var s = Panel(karma, slots);
        HoldBuy(s);

        Assert.Equal(slots, PlayerPrefs.GetInt("slotnum"));
        Assert.Equal(karma, PlayerPrefs.GetInt("karma"));
        var pop = Get<GameObject>(s, "trmsn");
        Assert.True(pop.activeSelf);
        Assert.Equal(popup, pop.GetComponent<Text>().text);
    }
}

public class MemoryTreeTests : TestBase
{
    static MenuShopScene.Tree Page(int karma, System.Type nodeList = null)
    {
        PlayerPrefs.SetInt("karma", karma);
        PlayerPrefs.SetInt("language", 2);
        return OpenMemoryTree(nodeList ?? typeof(ItemControllerLimited));
    }

    // Chooses the second memory, opens its lock and holds buy until the hold completes.
    static void HoldBuy(MenuShopScene.Tree t)
    {
        Click(Get<Button[]>(t.tree, "btns")[1]);
        EngineHost.Run(0.5f);
        t.tree.lockKaijyo(true);
        t.tree.Nagaoshi(true);
        EngineHost.Run(2.2f);
        t.tree.Nagaoshi(false);
    }

    // J10: holding buy unlocks the chosen memory's next level for its price and saves the level
    // and the karma left; the node list then opens the new memory's image.
    [Theory]
    [InlineData(typeof(ItemControllerLimited))]
    [InlineData(typeof(itemControllerLimited_ach))]
    public void HoldingBuyUnlocksTheNextMemoryAndItsImage(System.Type nodeList)
    {
        PlayerPrefs.SetInt("adblz", 2);
        var t = Page(1000, nodeList);
        HoldBuy(t);

        Assert.Equal(3, PlayerPrefs.GetInt("adblz"));
        Assert.Equal(700, PlayerPrefs.GetInt("karma"));
        Assert.Equal(700, als.alkrm);

        t.tree.DragEnd();
        EngineHost.Step(2);
        // Nodes 5-9 are memory 1's levels: 7 (level 3) is open now, 8 is still locked.
        var list = t.nodes.transform;
        Assert.Equal("mini1_2", list.FindChild("node7").FindChild("img").GetComponent<Image>().sprite.name);
        Assert.Same(t.tree.kagi, list.FindChild("node8").FindChild("img").GetComponent<Image>().sprite);
        Click(list.FindChild("node7").GetComponent<Button>());
        Assert.Equal("img1_2", Get<Image>(t.tree, "scrn").sprite.name);
        Assert.Empty(EngineHost.errors);
    }

    // Without the price in karma the "not enough" popup shows and nothing is taken.
    [Fact]
    public void ShortKarmaShowsThePopupAndTakesNothing()
    {
        PlayerPrefs.SetInt("adblz", 2);
        var t = Page(200);
        HoldBuy(t);

        Assert.Equal(2, PlayerPrefs.GetInt("adblz"));
        Assert.Equal(200, PlayerPrefs.GetInt("karma"));
        var pop = Get<GameObject>(t.tree, "trmsn");
        Assert.True(pop.activeSelf);
        Assert.Equal("Not enough karma!", pop.GetComponent<Text>().text);
    }
}

public class SoulColourTests : TestBase
{
    static Button Colour(MenuShopScene.Tree t, int i) => t.colours.sc_cont.transform.GetChild(i).GetComponent<Button>();

    static MenuShopScene.Tree Panel(int karma, int maxlv)
    {
        PlayerPrefs.SetInt("karma", karma);
        PlayerPrefs.SetInt("maxlv", maxlv);
        var t = OpenMemoryTree(typeof(ItemControllerLimited));
        Click(Get<Button[]>(t.tree, "btns")[4]);
        EngineHost.Run(0.5f);
        return t;
    }

    // J11: a locked colour whose best level is reached is unlocked for its price, the karma left
    // saved; a click selects an owned colour and saves "soulcolor"; a run then takes its stats.
    [Fact]
    public void UnlockedColourIsSelectedAndGivesItsStatsInARun()
    {
        var t = Panel(800, 12);
        Click(Colour(t, 1));
        EngineHost.Step();
        Assert.True(Get<GameObject>(t.colours, "activer").activeSelf);
        t.colours.lockKaijyo(true);
        t.colours.Nagaoshi(true);
        EngineHost.Run(2.2f);
        t.colours.Nagaoshi(false);
        EngineHost.Run(5f);

        Assert.Equal(1, PlayerPrefs.GetInt("sc_1"));
        Assert.Equal(300, PlayerPrefs.GetInt("karma"));
        Assert.Equal(1, PlayerPrefs.GetInt("soulcolor"));
        Click(Colour(t, 0));
        Assert.Equal(0, PlayerPrefs.GetInt("soulcolor"));
        Click(Colour(t, 1));
        Assert.Equal(1, PlayerPrefs.GetInt("soulcolor"));

        EngineHost.sceneBuilder = scene => { MenuShopScene.Colours(Obj("system", "system", typeof(soul_color)), 3); Open(scene); };
        UnityEngine.SceneManagement.SceneManager.LoadScene("game");
        EngineHost.Step(2);
        Assert.Equal(2, als.akp);
        Assert.Equal(0.1f, als.knkp);
        Assert.Empty(EngineHost.errors);
    }
}

public class PracticeFigureTests : TestBase
{
    static readonly Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
    static PointerEventData At(float dx, float dy) => new PointerEventData(centre + new Vector2(dx, dy));

    static int Frame(practice f) => int.Parse(f.GetComponent<SpriteRenderer>().sprite.name.Substring(4));

    // J14: a drag aims the soul, a tap attacks with a blaze, a flick pulls the figure after its
    // soul and spins it.
    [Fact]
    public void TouchAimsAttacksAndPulls()
    {
        var p = MenuShopScene.PracticeFigure();
        Open("menu");
        EngineHost.Step(2);
        var m = p.touch;

        m.OnPointerDown(At(0, 0)); m.OnBeginDrag(At(0, 0));
        for (int i = 1; i <= 20; i++) { m.OnDrag(At(10 * i, 0)); EngineHost.Step(); }
        Assert.True(p.soul.transform.position.x < p.figure.transform.position.x - 0.1f);
        m.OnPointerUp(At(200, 0)); m.OnEndDrag(At(200, 0));
        EngineHost.Run(1f);

        m.OnPointerDown(At(0, 0)); EngineHost.Step(); m.OnPointerUp(At(0, 0));
        EngineHost.Step(3);
        Assert.True(ObjectPool.instance.pooledGameObjects["blaze"][0].activeSelf);
        EngineHost.Run(1f);

        var x = p.figure.transform.position.x;
        m.OnPointerDown(At(0, 0)); m.OnBeginDrag(At(0, 0));
        m.OnDrag(At(-40, -60)); EngineHost.Step(); m.OnDrag(At(-80, -120));
        m.OnPointerUp(At(-80, -120)); m.OnEndDrag(At(-80, -120));
        EngineHost.Run(0.3f);
        Assert.True(als.tkl);
        Assert.True(p.figure.transform.position.x > x + 0.15f);
        // Once the pull ends the figure spins on the fast rows (56 and up).
        EngineHost.Run(0.7f);
        Assert.False(als.tkl);
        Assert.True(Frame(p.figure) >= 56);
        Assert.Empty(EngineHost.errors);
    }
}
