/*
 * Saves a hero defense team for the selected strong point. A click builds a CHOOSE_DEFENSE_TYPE
 * operation with defense type 2, the RefId from "selectPoint" and the hero ids from the "team"
 * dictionary, and refuses to send fewer than five. On reply it updates the stored point and guild
 * member, redraws the scene through the controller kept under "SceneCtrl", and closes open panels.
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
using com.model.thrift.game;


public class SaveDefenseHeroToGuildPointDelegate : UIDelegate
{

    public UICombatPrepareController rootCtrl;
    public void onClick(GameObject obj)
    {

        com.model.thrift.game.DGuildMember DGuildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as com.model.thrift.game.DGuildMember;
        com.model.thrift.game.DGuild DGuild = FennoDexApplication.Instance.Variables["DGuild"] as com.model.thrift.game.DGuild;
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        request.HandleMessage = handleHttpMessage;
        MGuildBattleOperation msg = request.RequestData as MGuildBattleOperation;
        msg.OpType = MGuildBattleOperationConstants.CHOOSE_DEFENSE_TYPE;
        msg.DefenseType = 2;
        // selectPoint is stored by GuildResPointController when it opens a point panel, and it
        // must be set before this click.
        com.model.thrift.game.DGuildBattleStrongPoint point = FennoDexApplication.Instance.Variables["selectPoint"] as com.model.thrift.game.DGuildBattleStrongPoint;
        msg.PointRefId = point.RefId;

        List<string> res1 = new List<string>();

        // Without a "team" entry res1 stays empty, and the count check below rejects it.
        if (FennoDexApplication.Instance.Variables.ContainsKey("team"))
        {
            Dictionary<string, string> team = FennoDexApplication.Instance.Variables["team"] as Dictionary<string, string>;
            Dictionary<string, string>.Enumerator enumerator = team.GetEnumerator();
            System.Collections.Generic.List<com.model.thrift.game.DHero> HeroList = FennoDexApplication.Instance.Variables["HeroList"] as System.Collections.Generic.List<com.model.thrift.game.DHero>;
            // Only the dictionary values are sent, in enumeration order; the keys are not used.
            while (enumerator.MoveNext())
            {
                res1.Add(enumerator.Current.Value.ToString());
            }
        }
        // Example: a team of four entries shows the error and returns before the request is posted
        // or the waiting indicator is shown.
        if (res1.Count < 5)
        {
            UIManager.Instance.popErrorDlg("ui.guildbattle.lessthan5hero");
            return;
        }
        msg.TeamList = res1;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();



    }


    void handleHttpMessage(IRequest req)
    {
        MGuildBattleOperation mrcg = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        //更新资源点数据

        K0Util.instance.updatePlayerData("guildBattlePointList", mrcg.GuildBattleStrongPoint);
        K0Util.instance.updatePlayerData(mrcg.ResGuildMember);

        // This redraw reads the scene controller from "SceneCtrl", whereas GuildResPointController
        // reaches it through "GuildCombatRoot"; both then call pointData, top and createTime in
        // the same order.
        GuildBattleSceneController ctrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as GuildBattleSceneController;
        List<com.model.thrift.game.DGuildBattleStrongPoint> pointList = FennoDexApplication.Instance.Variables["guildBattlePointList"] as List<com.model.thrift.game.DGuildBattleStrongPoint>;
        ctrl.pointData(pointList);
        ctrl.mainUI.top();
        ctrl.mainUI.createTime();
        K0Util.instance.checkMessageExtension(mrcg);
        UIManager.waiting.hide();
        // Open panels are closed only after the scene has been redrawn and the waiting indicator
        // hidden.
        UIManager.Instance.popAllUI();
    }

}
