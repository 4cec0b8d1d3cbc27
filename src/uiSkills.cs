/*
 * Sets up all four skill buttons from one prefix: icons mn_0 to mn_3, and info keys mn_SkillAA and
 * mn_Skill1 to mn_Skill3.
 */
using UnityEngine;
using TMPro;

public class uiSkills : uiBase {
    protected static uiSkills _this;
    public uiSkillButton SkillAA;
    public uiSkillButton Skill1;
    public uiSkillButton Skill2;
    public uiSkillButton Skill3;

    new public void Awake() {
        base.Awake();
        _this = this;
    }

    new void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Needs an instance to have woken, because it goes through the static _this.
    /// </summary>
    public static void Set(string mn) {
        _this.SkillAA.SetIcon(mn+"_0");
        _this.Skill1.SetIcon(mn+"_1");
        _this.Skill2.SetIcon(mn+"_2");
        _this.Skill3.SetIcon(mn+"_3");

        _this.SkillAA.SetWin(mn+"_SkillAA");
        _this.Skill1.SetWin(mn+"_Skill1");
        _this.Skill2.SetWin(mn+"_Skill2");
        _this.Skill3.SetWin(mn+"_Skill3");
    }
}
