/*
 * Stores the chosen passive skill id and level as teamSkill and teamSkillLv, closes the skill
 * list, and asks for confirmation. On confirm, it opens the food chooser for passive skill food,
 * sending the foods already used and setPassiveSkillFood as the callback for the choice.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;

public class CombatPrepareSkillItemDelegate : UIDelegate
{
    public UICombatPrepareSkillItemController uiRootCtrl;

    
    public void onClick(GameObject obj)
    {
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "teamSkill", uiRootCtrl.PassiveSkillId);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "teamSkillLv", uiRootCtrl.PassiveSkillLv);
        UIManager.Instance.popUI(1);
        // 弹出公共确认框
        UIManager.Instance.popConfirmDlg("ui.food.use teamskill food", delegate 
        {
            // The combat prepare controller is read when the confirm callback runs, not at click
            // time.
            UICombatPrepareController ctrl = uiRootCtrl.uiRootCtrl.combatPrepareCtrl;
            // 设置菜谱类型为被动技能菜谱
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("FoodType", "PassiveSkillFood");
            param.Add("UsedFoods", ctrl.getUsedFoods());
            // 再弹出选择菜的界面
            UIManager.pushUI("Global", "UIChooseFood", param, new UIController.callBack(ctrl.setPassiveSkillFood));
        }, null, "CommonConfirm-2");
    }
}
