/*
 * Checks the game's music and sound-effect scripts through their AudioSources in a normal-play
 * game scene. The scene is built unopened, then a stage trigger, a stage-name label, button sounds
 * and a sound-effect controller are added. The scene is then opened and stepped so their setup
 * runs. The one test plays, mutes, restores and fades the music, enters the stage, and plays
 * single clips.
 */
using UnityEngine;
using Xunit;
using static SceneKit;

public class SoundTests : TestBase
{
    // J32: bgm_changer plays, fades, mutes and restores bgm_manager's tracks; bgm_c_ starts its
    // stage's track and name; the sound terminal and button sounds play clip i; se_contollrer
    // follows als.semax.
    [Fact]
    public void MusicAndSoundEffectsPlayOnTheirSources()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        // The saved sound-effect level is checked at the end as a volume of 0.75 on the
        // controller's source.
        PlayerPrefs.SetFloat("SEmax", -0.25f);
        var s = GameScene.Build(false);
        var stage = Obj("stage2", null, typeof(BoxCollider2D), typeof(bgm_c_));
        stage.GetComponent<bgm_c_>().stagenum = 2;
        Obj("tekotu", "tekotu", typeof(SpriteRenderer), typeof(posimover));
        var name = Child(Obj("clr", "clr", typeof(RectTransform)), "stage_name", typeof(RectTransform), typeof(stageselecter));
        Set(name.GetComponent<stageselecter>(), "sss", new[] { "AREA.1", "AREA.2" });
        var buttons = Obj("buttons", null, typeof(AudioSource), typeof(button_sounds));
        var se = Obj("se", null, typeof(AudioSource), typeof(se_contollrer));
        Open("game");
        EngineHost.Step(2);
        var src = s.bgm.GetComponent<AudioSource>();

        s.music.BGMstart(3);
        EngineHost.Step(1);
        Assert.Equal("bgm3", src.clip.name);   // the scene's fourth track
        Assert.True(src.isPlaying);
        Assert.Equal(1f, src.volume);
        s.music.BGMkil();
        EngineHost.Step(1);
        Assert.Equal(0f, src.volume);
        s.music.BGMReborn();
        // Restoring and then stopping starts a fade: mid-way after two seconds and silent after
        // two more.
        s.music.BGMstop();
        EngineHost.Run(2);
        Assert.InRange(src.volume, 0.05f, 0.95f);
        EngineHost.Run(2);
        Assert.Equal(0f, src.volume);

        // Stage number 2 selects tracks entry 2 and the label "AREA.2".
        stage.SendMessage("OnTriggerEnter2D", s.playerObj.GetComponent<BoxCollider2D>());
        Assert.Same(s.tracks.bs[2].oto, src.clip);
        Assert.True(src.isPlaying);
        Assert.Equal("AREA.2", name.GetComponent<stageselecter>().tex.text);

        se_tarminal.setmnl.Sounds(4);
        // oneShots[^1] is the most recent one-shot clip played on that source.
        Assert.Same(s.se.adcs[4], s.se.GetComponent<AudioSource>().oneShots[^1].clip);
        buttons.GetComponent<button_sounds>().Sounds(1);
        Assert.Same(Get<AudioClip[]>(buttons.GetComponent<button_sounds>(), "ac")[1], buttons.GetComponent<AudioSource>().oneShots[^1].clip);
        EngineHost.Step(1);
        Assert.Equal(0.75f, se.GetComponent<AudioSource>().volume);
        Assert.Empty(EngineHost.errors);
    }
}
