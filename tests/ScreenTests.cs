using UnityEngine;
using Xunit;
using static SceneKit;

public class ScreenTests : TestBase
{
    // J23: eating an enemy fills hunger; at full the picker opens with its blast and stops time,
    // the chosen skill is owned, hunger empties, and the close animation lets time run again.
    [Fact]
    public void EatingToFullOpensThePickerAndTheChosenSkillIsOwned()
    {
        PlayerPrefs.SetInt("tutorial", -1);
        PlayerPrefs.SetInt("sklst", 17);  // eatmax 3: one tribe-0 meal fills it
        var s = ScreenScene.Build();
        for (int i = 0; i < s.skills.sk.Count; i++) s.skills.sk[i].power = 0.5f;
        var enemy = Obj("enemy", "enemy", typeof(BoxCollider2D));
        var hp = enemy.AddComponent<enemy_hp>();
        hp.maxhp = 1; hp.mnb = enemy.AddComponent<skill_acter>();
        hp.eatup = Prefab("eatup", typeof(effect_word));
        Art(hp);
        Open("game");
        EngineHost.Step(2);

        enemy.SendMessage("OnTriggerEnter2D", s.soulObj.GetComponent<Collider2D>());
        Assert.Equal(3, als.eatnum);
        EngineHost.Step(2);

        Assert.Equal(0f, Time.timeScale);
        Assert.True(s.shopObj.GetComponent<Animator>().GetBool("open"));
        Assert.NotNull(GameObject.Find("manpukublz"));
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
}
