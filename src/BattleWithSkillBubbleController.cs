/*
 * Tracks skill bubbles per hero job (1 to 3) and a rotating index of which hero in each job fires
 * next. Bubbles are added through insertBubble and bubbleReached, spent by fireSkill and mirrored
 * to battleUIScript after each change.
 */
using UnityEngine;
using com.model.bean.game.spec;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.StateMachine;

public class BattleWithSkillBubbleController : BattleController
{
    /// <summary>
    /// Per job, the index into teamTable of the next hero to fire; it wraps to 0 at the end of the
    /// list.
    /// </summary>
    protected Dictionary<int, int> curSkillHero = new Dictionary<int, int>();
    protected Dictionary<int, int> bubbleOnSkill = new Dictionary<int, int>();

    protected override void initBattle()
    {
        base.initBattle();
        // Keys must exist before insertBubble runs, because it uses +=; inserting 0 only pushes
        // the starting count to the UI.
        for (int i = 1; i <= 3; i++) {
            curSkillHero.Add (i, 0);
            bubbleOnSkill.Add (i, 0);
            insertBubble (i, 0);
        }
    }

    public override void insertBubble(int type, int num)
    {
        bubbleOnSkill [type] += num;
        battleUIScript.setSkillPoint (type, bubbleOnSkill [type]);
    }

    public void setSkillPoint(HeroController heroCtrl)
    {
        if (heroCtrl == null) {
            return;
        }
        battleUIScript.setSkillPoint (heroCtrl.spec.Job, bubbleOnSkill [heroCtrl.spec.Job]);
    }

    public override bool fireSkill(HeroController heroCtrl)
    {
        if (heroCtrl == null) {
            return false;
        }
        if (bubbleOnSkill [heroCtrl.spec.Job] <= 0) {
            return false;
        }
        string skillId = heroCtrl.spec.ActiveSkill;
        var skillSpec = FennoDexApplication.getSpecItem<ISkill> (skillId);
        // Spends between one bubble and ExpendBubble, capped by what the job holds.
        int consumePonint = Mathf.Clamp (bubbleOnSkill [heroCtrl.spec.Job], 1, skillSpec.ExpendBubble);
        bubbleOnSkill[heroCtrl.spec.Job] -= consumePonint;
        canPause = true;
        curSkillHero [heroCtrl.spec.Job]++;
        // Advances the rotation: with three heroes in the job, index 2 wraps to 0.
        if (curSkillHero [heroCtrl.spec.Job] >= teamTable [heroCtrl.spec.Job].Count) {
            curSkillHero [heroCtrl.spec.Job] = 0;
        }
        var param = State.createParam ();
        param.Add ("consumeSkillPoint", consumePonint);
        heroCtrl.pushState ("SKILL", param);
        var anchor = heroCtrl.avatorCtrl.getComponent ("ae-3").transform;
        var go = UnityEngine.Object.Instantiate (skillLight) as GameObject;
        go.initGameObject (anchor);
        var effectCtrl = go.GetComponent<SkillEffectController> ();
        effectCtrl.play ();
        return true;
    }

    /// <summary>
    /// Starting at the stored index, skips heroes whose curBattle[2] is not above zero or whose
    /// state is DIE. It returns null after a full loop finds none, for example with three heroes
    /// and only index 2 alive it returns index 2.
    /// </summary>
    public HeroController getCurSkillHero(int jobType)
    {
        HeroController heroCtrl = null;
        int startIndex = curSkillHero [jobType];
        // An empty job list throws here before the loop runs.
        heroCtrl = teamTable [jobType] [startIndex];
        while (heroCtrl.curBattle [2] <= 0 || heroCtrl.getCurStateName ().Equals ("DIE")) {
            curSkillHero [jobType] = curSkillHero [jobType] + 1;
            if (curSkillHero [jobType] >= teamTable [jobType].Count) {
                curSkillHero [jobType] = 0;
            }
            if (curSkillHero [jobType] == startIndex) {
                heroCtrl = null;
                break;
            }
            heroCtrl = teamTable [jobType] [curSkillHero [jobType]];
        }
        return heroCtrl;
    }

    public void bubbleReached(HeroController heroCtrl)
    {
        int jobType = heroCtrl.spec.Job;
        // Caps bubbles at three per hero in the job: two heroes allow at most 6.
        if (bubbleOnSkill[jobType] < teamTable[jobType].Count * 3) {
            bubbleOnSkill [jobType]++;
            battleUIScript.setSkillPoint (jobType, bubbleOnSkill [jobType]);
        }
    }
}
