/*
 * Handles a tap on a guild-battle resource point, using the point record stored through setData.
 * An unowned point first shows a confirm dialog, and confirming sends a
 * COMPETITION_ENEMY_RES_POINT operation; any other point sends OPEN_RES_POINT straight away. Both
 * senders build an MGuildBattleOperation from the point's RefId, post it and show the waiting
 * indicator, which their handler hides. The competition handler merges the returned point into
 * "guildBattlePointList" and redraws the scene found under "GuildCombatRoot". The open handler
 * stores the point, guardians and member, then either pops a point panel or reports the remaining
 * protection time.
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

public class GuildResPointController : MonoBehaviour, IInteractional
{
    /// <summary>
    /// Every send method reads this record, so setData must have run before the first click reaches
    /// onClick.
    /// </summary>
    public com.model.thrift.game.DGuildBattleStrongPoint point 
    {
        get ; 
        set ;
    }

    void Start()
    {
       
    }

    public void setData(com.model.thrift.game.DGuildBattleStrongPoint point)
    {
        this.point = point;
    }

    public void onClick()
    {
        // Only state 0 with no change time and an empty winner id counts as unowned; that case
        // waits for the player's confirmation, whose callback is sentEmptyHttp.
        if(point.PointState == 0 &&  point.ChangeStateTime == 0 &&  point.WinnerId.Equals(string.Empty))
        {
            UIManager.Instance.popConfirmDlg("ui.guildbattle.isoccupy", sentEmptyHttp, null, "CommonConfirm-2");
        }else{
            sentPointHttp();
        }
    }

    void sentEmptyHttp()
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        // The reply is routed to handleMessage, which updates the shared point list and redraws
        // the scene.
        request.HandleMessage = handleMessage;
        MGuildBattleOperation msg = request.RequestData as MGuildBattleOperation;
        msg.OpType = MGuildBattleOperationConstants.COMPETITION_ENEMY_RES_POINT;
        msg.PointRefId = point.RefId;
        HttpTransport.Instance.post(request);
        // Shown after posting; handleMessage hides it once the reply has been processed.
        UIManager.waiting.show();
    }

    void sentPointHttp()
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        // The reply goes to handlePointMessage, which decides which point panel to open.
        request.HandleMessage = handlePointMessage;
        MGuildBattleOperation msg = request.RequestData as MGuildBattleOperation;
        msg.OpType = MGuildBattleOperationConstants.OPEN_RES_POINT;
        msg.PointRefId = point.RefId;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        MGuildBattleOperation response = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        // This local shadows the point property, so the controller's own record keeps its old
        // value; only the shared list receives the returned point.
        com.model.thrift.game.DGuildBattleStrongPoint point = response.GuildBattleStrongPoint;
        int result = response.Result;
        //更新资源点数据
        K0Util.instance.updatePlayerData("guildBattlePointList", point);
        // The list is read back after the update so the scene redraw uses the shared copy that now
        // includes the returned point.
        List<com.model.thrift.game.DGuildBattleStrongPoint> pointList = FennoDexApplication.Instance.Variables["guildBattlePointList"] as List<com.model.thrift.game.DGuildBattleStrongPoint>;
        GameObject sceneRoot = FennoDexApplication.Instance.Variables["GuildCombatRoot"] as GameObject;
        sceneRoot.GetComponent<GuildBattleSceneController>().pointData(pointList);
        UIGuildBattleController uictrl = sceneRoot.GetComponent<GuildBattleSceneController>().mainUI;
        uictrl.top();
        uictrl.createTime();
        K0Util.instance.checkMessageExtension(response);
        UIManager.waiting.hide();
        // Open panels are closed before the result dialog is popped.
        UIManager.Instance.popAllUI();
        // A result of 1 is reported as a successful occupation; any other value is reported as a
        // failure.
        if (result == 1)
            UIManager.Instance.popErrorDlg("ui.guildbattle.occupysuccess");
        else
            UIManager.Instance.popErrorDlg("ui.guildbattle.occupyfail");
    }

    void handlePointMessage(IRequest req)
    {
        MGuildBattleOperation response = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        com.model.thrift.game.DGuildBattleStrongPoint point = response.GuildBattleStrongPoint;//该批次战斗所在的资源点
        List<com.model.thrift.game.DGuardian> GardianList = response.GuardianList;
        com.model.thrift.game.DGuildMember ResGuildMember =response.ResGuildMember;
        // The point, the guardian list and the member are stored before the waiting indicator is
        // hidden and before any panel is chosen.
        K0Util.instance.updatePlayerData("guildBattlePointList", point);
        K0Util.instance.updatePlayerDataList("GuardianList", GardianList);
        K0Util.instance.updatePlayerData(ResGuildMember);
        UIManager.waiting.hide();
        // The profile id is compared with WinnerId in the branches below.
        var playerProfile = HomeController.getPlayerProfile(false);
        var ge = LuaUtil.createGameEvent("Game.PopUI");
        ge.Param.Add("bundleName", "GuildCombat");
        ge.Param.Add("param", point);
        // State 0 with a change time, won by this player: the empty-point panel.
        if (point.PointState == 0 && point.ChangeStateTime != 0 && point.WinnerId.Equals(playerProfile.Id_I))
        {
            ge.Param.Add("uiName", "UIgonghuizhan-dian-kong");
        }
        else if (point.PointState != 0 && point.ChangeStateTime == 0)
        {
            // A nonzero state with no change time opens the point panel whoever the winner is.
            ge.Param.Add("uiName", "UIgonghuizhan-dian");
        }
        //占领期
        else if (point.PointState != 0 && point.ChangeStateTime != 0 && point.WinnerId.Equals(playerProfile.Id_I))
        {
            ge.Param.Add("uiName", "UIgonghuizhan-dian");
        }else{
            // Every remaining case shows the protection message and returns early, so no panel
            // event is pushed and selectPoint is left unchanged.
            object[] args = new object[1];
            // The configured value is multiplied by 60 * 1000 so it is in the same millisecond
            // unit as ChangeStateTime and the global time.
            float protectsecond = LuaUtil.getIconstValue("49") * 60 * 1000;
            long globalTime = FennoDexApplication.Instance.getGlobalTime();
            // Example: a scaled value of 600000, ChangeStateTime 1000000 and global time 1300000
            // give -300000 + 600000 = 300000 ms, shown as 300 seconds. A negative sum is clamped
            // to 0.
            long protecttimeLeft = point.ChangeStateTime - globalTime;
            protecttimeLeft += (long)protectsecond;
            if (protecttimeLeft <= 0)
            {
                protecttimeLeft = 0;
            }
            args[0] = protecttimeLeft / 1000;
            UIManager.Instance.popErrorDlg("ui.guildbattle.inprotectedperiod", args);
            return;
        }
        EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
        // selectPoint is read later by SaveDefenseHeroToGuildPointDelegate to get the RefId of the
        // point being defended.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "selectPoint", point);
    }
}
