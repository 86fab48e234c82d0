/*
 * Applies a periodic hit sized from the caster's attack, shows an optional effect on the target,
 * and for the ae-10 anchor drops a trail object each time the target moves far enough.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Cache;

public class BuffHpValueController : BuffController
{
    private Vector3 starPos;
    private Object fireObj;
    private int n = 1;

    public BuffHpValueController()
    {
    }

    // Use this for initialization
    void Start()
    {
        type = BuffType.TYPE_HPVALUE;
        string[] animEffect = buffSpec.AnimEffect;
        string temp = animEffect[0];
        // When AnimEffect[0] is not "null", entry 0 names both the bundle and the prefab, and
        // entry 1 names the avatar anchor the effect attaches to.
        if (!temp.Equals("null")) {
            string anchorName = animEffect[1];
            effectPrefab = ResourceManager.Instance.loadFromBundle(temp, temp + ".prefab");
            var tempObj = Instantiate(effectPrefab) as GameObject;
            tempObj.initGameObject(targetCtrl.avatorCtrl.getComponent(anchorName).transform, temp);
            // Only the ae-10 anchor loads the me-21 trail prefab; with any other anchor fireObj
            // stays null and heroBackFire never spawns anything.
            if (anchorName.Equals("ae-10")) {
                fireObj = ResourceManager.Instance.loadFromBundle("me-21", "me-21.prefab");
                starPos = targetCtrl.transform.position;
            }
            var cmpt = tempObj.GetComponent<SkillEffectController>();
            cmpt.play(targetCtrl.isRight);
            obj = tempObj;
        }
        float dura = duration;
        float value = param[1];
        // Unlike the other buffs here, it passes param[1] rather than 0 as init's first argument.
        init(value, dura);
    }

    protected override void handleRate()
    {
        float value = origCtrl.getBattleProperty((int)HeroProperty.ATK);
        // Power is param[0] plus ATK times param[2]; with 10, 200 and 0.5 that is 110, delivered
        // as a SKILL_ATTACK after isBuff is set.
        float power = param[0] + value * param[2];
        targetCtrl.isBuff = true;
        targetCtrl.beHit(origCtrl, power, false, AttackType.SKILL_ATTACK);
    }

    protected override void heroBackFire()
    {
        Vector3 interval = targetCtrl.avatorCtrl.transform.position - starPos;
        // Distance counts only x and y from the last spawn point: a move of (60, 80) gives 100,
        // which is over 80, so it spawns and resets the start point.
        float distance = Mathf.Sqrt(interval.x * interval.x + interval.y * interval.y);
        if (distance > 80 && fireObj != null) {
            // Assumes the battle root is a BattlePVEController, which provides the fire anchor.
            var anchor = (targetCtrl.ctrlRoot as BattlePVEController).fireAnchor;
            var go = Instantiate(fireObj) as GameObject;
            go.initGameObject(anchor);
            go.transform.position = targetCtrl.avatorCtrl.transform.position;
            n++;
            starPos = targetCtrl.avatorCtrl.transform.position;
        }
    }
}
