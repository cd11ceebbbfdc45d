using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneKit;

public class SoundTestTests : TestBase
{
    // J13: bgmSeni steps through the tracks (wrapping both ways) showing title, text and image;
    // bgmPlay pauses and plays; the slider seeks.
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

        t.bgmPlay();
        Assert.False(src.isPlaying);
        t.bgmPlay();
        Assert.True(src.isPlaying);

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
