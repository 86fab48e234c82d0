/*
 * Fires a hero's skill in battle when its skill item is clicked. Several guards must all pass
 * before BattleController.fireSkill is called. On success, the item is put on cooldown and its
 * splash is shown. The item or skill points are then updated according to which battle controller
 * variant is running.
 */
using System;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Delegate;

public class FireSkillDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        UIBattleSkillItemController skillItem = obj.GetComponent<UIBattleSkillItemController>();
        // Heroes currently in the "BEATTACKED" state cannot fire.
        if (skillItem.heroCtrl.getCurStateName().Equals("BEATTACKED"))
        {
            return;
        }
        if (skillItem.isCD)
        {
            return;
        }
        BattleController battleCtrl = skillItem.heroCtrl.ctrlRoot as BattleController;
        if (!battleCtrl.isStarted)
        {
            return;
        }
        // Battle property 3 of both the hero and the current team target must be above zero.
        if (skillItem.heroCtrl.getBattleProperty(3) <= 0f || battleCtrl.curTeamTarget.getBattleProperty(3) <= 0f)
        {
            return;
        }
        // Battle controller can still refuse; in that case cooldown and splash are not applied.
        if (!battleCtrl.fireSkill(skillItem.heroCtrl))
        {
            return;
        }
        skillItem.isCD = true;
        skillItem.splash.gameObject.SetActive(true);
        // Buff-bubble battles clear the item's halo and refresh it, while any other controller is
        // handled as a skill-bubble battle that adjusts the hero's skill points.
        if (battleCtrl is BattleWithBuffBubbleController)
        {
            skillItem.removeHalo();
            skillItem.skillCtrl.updateSkillItem();
        }
        else
        {
            BattleWithSkillBubbleController skillBubbleCtrl = battleCtrl as BattleWithSkillBubbleController;
            skillBubbleCtrl.setSkillPoint(skillItem.heroCtrl);
        }
    }
}
