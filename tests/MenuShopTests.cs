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
