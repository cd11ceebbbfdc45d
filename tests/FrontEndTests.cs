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
        if (seen > 0) PlayerPrefs.SetInt("opening", seen);
        SceneKit.Obj("op", null, typeof(AudioSource), typeof(opening));
        SceneKit.Open("opening");
        EngineHost.Run(55);
        Assert.Equal("opening", Application.loadedLevelName);
        EngineHost.Run(10);

        Assert.Empty(EngineHost.errors);
        Assert.Equal(next, Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("opening"));
    }
}
