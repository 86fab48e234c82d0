/*
 * Handles a click that asks the server for a guardian sweep-train operation and applies the reply.
 * onClick checks the player's VIP level against a configured minimum and the remaining train
 * count, then posts an MGuardianOperation request and shows the waiting overlay. handleHttpMessage
 * is registered as that request's callback: it copies each non-null part of the response into
 * player data, refreshes the remaining-times label and raises a finish popup when a guardian comes
 * back. The overlay shown in onClick is hidden only at the end of that callback.
 */
using UnityEngine;
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
public class SweepGuardianDelegate : UIDelegate
{
    /// <summary>
    /// Its remainTrainTimes label is refreshed from the VIP data in the response.
    /// </summary>
    public UICombatPrepareController uiRootCtrl;

    public void onClick(GameObject obj)
    {
        DVip vipData = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        IConstant vipConst = FennoDexApplication.getSpecItem<IConstant>("constant-41");
        int fightVip = (int)(vipConst.Value);
        // A VIP level below the configured minimum shows an error dialog that carries that
        // minimum, and no request is sent.
        if (vipData.VipLevel < fightVip)
        {
            UIManager.Instance.popErrorDlg("ui.guild.fightvip", fightVip);
            return;
        }
        // Zero or negative remaining train times also stop here, before any request.
        if (vipData.TrainTimes <= 0)
        {
            UIManager.Instance.popErrorDlg("ui.guild.training times is not enough");
            return;
        }
        //发送数据
        HttpRequest req = HttpRequest.createInstance(typeof(MGuardianOperation));
        // The callback is set before posting so that the reply reaches handleHttpMessage.
        req.HandleMessage = handleHttpMessage;
        MGuardianOperation reqData = req.RequestData as MGuardianOperation;
        reqData.OpType = MGuardianOperationConstants.SWEEP_TRAIN_GUARDIAN;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        // Each response section is optional, and only the sections the server filled in are
        // written to the shared player data.
        MGuardianOperation respData = MessageUtil.getResponseData(req) as MGuardianOperation;
        if (respData.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(respData.ResPlayerProfile);
        }
        if (respData.ResGuildMember != null)
        {
            K0Util.instance.updatePlayerData(respData.ResGuildMember);
        }
        if (respData.ResVipData != null)
        {
            K0Util.instance.updatePlayerData(respData.ResVipData);
            // The label is updated only when VIP data comes back, because that is where the new
            // train count is held.
            uiRootCtrl.remainTrainTimes.text = respData.ResVipData.TrainTimes.ToString();
        }
        if (respData.ResGuild != null)
        {
            K0Util.instance.updatePlayerData(respData.ResGuild);
        }
        if (respData.ResGuardian != null)
        {
            K0Util.instance.updatePlayerData("GuardianList", respData.ResGuardian);
            //弹出提示框
            GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
            evt.Param.Add("uiName", "UIGuardianSweepFinish");
            evt.Param.Add("bundleName", "GuildScene");
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("isKilled", respData.IsKilled);
            param.Add("isLevelUp", respData.IsLevelUp);
            param.Add("guardian", respData.ResGuardian);
            evt.Param.Add("param", param);
            EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
        }
        // This runs after all sections are stored, and only then is the waiting overlay removed.
        K0Util.instance.checkMessageExtension(respData);
        UIManager.waiting.hide();
    }

}
