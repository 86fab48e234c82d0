/*
 * Opens the combat prepare panel for the point held by the linked controller. It first blocks the
 * attack with a same-guild error when the point's winner belongs to the player's guild. It then
 * maps PointState 1, 2 and 3 to NPC, hero PvP and guardian battle and enemy types. Any other state
 * pushes the panel with an empty parameter dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Event;

/// <summary>
/// 打开战场委任战斗准备界面委托
/// </summary>
public class ShowGuildBattleCombatPrepareDelegate : UIDelegate
{
    public UIGuildResPointController ctrl;

    private void onClick(GameObject obj)
    {

        com.model.thrift.game.DGuild DGuild = FennoDexApplication.Instance.Variables["DGuild"] as com.model.thrift.game.DGuild;//获得军团ID
        // The empty-id test short-circuits, so Winner is only read when a winner id is set.
        if (!string.IsNullOrEmpty(ctrl.dpoint.WinnerId) && DGuild.Id_I.Equals(ctrl.dpoint.Winner.GuildId))
        {
            UIManager.Instance.popErrorDlg("ui.guildbattle.sameguild");
            return;
        }
        Dictionary<string, object> pms = new Dictionary<string, object>();//从大界面传入部队战斗界面所传参数
        if (ctrl.dpoint.PointState == 1)
        {
            pms.Add("EnemyType", BattleEnemyType.BET_MONSTER);
            pms.Add("BattleType", BattleType.BT_PVE_GUILDBATTLE_NPC);
        }
        else if (ctrl.dpoint.PointState == 2)
        {
            pms.Add("EnemyType", BattleEnemyType.BET_PVP);
            pms.Add("BattleType", BattleType.BT_PVP_GUILDBATTLE_HERO);
        }
        else if (ctrl.dpoint.PointState == 3)
        {
            pms.Add("EnemyType", BattleEnemyType.BET_GUARDIAN);
            pms.Add("BattleType", BattleType.BT_PVE_GUILDBATTLE_GUARDIAN);
        }
        UIManager.pushUI("Global", "UICombatPrepare", pms);
    }
}
