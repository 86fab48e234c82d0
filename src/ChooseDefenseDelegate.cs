/*
 * Routes a click on the empty-point popup by button name. "gwButton" opens the combat prepare UI
 * for a PVP guild battle defense. "shsButton" checks for guardians and then asks for the guardian
 * switch popup with the strong point held by ctrl. Any other button closes one UI layer.
 */
using System.Collections.Generic;
using com.model.bean.game;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class ChooseDefenseDelegate : UIDelegate
{
    public UIGuildBattleEmptyPointController ctrl;

    public override void onClick(UnityEngine.GameObject obj)
    {
        int type = 0;
        if (obj.name == "gwButton")
        {
            //守卫展示台
            Dictionary<string, object> data = new System.Collections.Generic.Dictionary<string, object>();
            data.Add("EnemyType", BattleEnemyType.BET_PVP);
            data.Add("BattleType", BattleType.BT_PVP_GUILDBATTLE_DEFENSE);
            FennoDex.UI.UIManager.pushUI("Global", "UICombatPrepare", data, null);
        }
        else if (obj.name == "shsButton")
        {
            // A missing GuardianList entry and an empty list both end in the same no-guardian
            // error, and neither opens the popup.
            if (FennoDexApplication.Instance.Variables.ContainsKey("GuardianList"))
            {
                System.Collections.Generic.List<DGuardian> guardianList = FennoDexApplication.Instance.Variables["GuardianList"] as List<DGuardian>;
                if (guardianList.Count == 0)
                {
                    FennoDex.UI.UIManager.Instance.popErrorDlg("ui.guild.noguardian");
                    return;
                }
                // The popup is requested through a Game.PopUI event dispatched on the application
                // object, carrying the UI name, its bundle and the strong point as the param.
                GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
                evt.Param.Add("uiName", "UIGuardianSwitchCombat");
                evt.Param.Add("bundleName", "GuildCombat");
                DGuildBattleStrongPoint dpoint = ctrl.dpoint;
                evt.Param.Add("param", dpoint);
                EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);

            }
            else
            {
                FennoDex.UI.UIManager.Instance.popErrorDlg("ui.guild.noguardian");
                return;
            }
        }
        else
        {
            // Any other button name, such as a close button, pops a single layer.
            FennoDex.UI.UIManager.Instance.popUI(1, false);
        }
    }
}
