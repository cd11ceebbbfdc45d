using UnityEngine;
using Xunit;

public class RunStartTests : TestBase
{
    // J17: starter.Awake loads the saved settings and upgrades into als; with "tutorial" < 0 normal
    // play starts the stage generator with the saved upgrades.
    [Fact]
    public void SavedSettingsAndUpgradesStartNormalPlay()
    {
        PlayerPrefs.SetInt("language", 2);
        PlayerPrefs.SetFloat("BGMmax", -10f);
        PlayerPrefs.SetFloat("SEmax", -5f);
        PlayerPrefs.SetInt("adhp", 3);
        PlayerPrefs.SetInt("adblz", 2);
        PlayerPrefs.SetInt("sklst", 4);
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build();
        EngineHost.Step(2);

        Assert.Equal(2, als.word);
        Assert.Equal(-10f, als.bgmmax);
        Assert.Equal(-5f, als.semax);
        Assert.Equal(3, als.adhp);
        Assert.Equal(2, als.adblz);
        Assert.Equal(16, als.eatmax);
        Assert.True(s.wall.enabled);
        Assert.False(s.tutorial.enabled);
        Assert.Equal(100, s.mover.acter);
        Assert.Equal(9f, als.plrhp_max);
    }

    // J17: "tutorial" >= 0 runs the tutorial with the upgrades zeroed.
    [Fact]
    public void FirstRunStartsTheTutorialWithUpgradesZeroed()
    {
        PlayerPrefs.SetInt("adhp", 3);
        PlayerPrefs.SetInt("tutorial", 0);
        var s = GameScene.Build();
        EngineHost.Step(2);

        Assert.True(s.tutorial.enabled);
        Assert.False(s.wall.enabled);
        Assert.Equal(0, als.adhp);
        Assert.Equal(6f, als.plrhp_max);
        Assert.Equal(11, als.eatmax);
    }
}
