/*
 * Feeds the guild's current guardian. The click checks the member's remaining feed count and the
 * guardian's satiation against the limit in its evolution spec. It then opens the shared food
 * chooser filtered to guardian food. The chooser calls feedGuardian with the selected food id,
 * which posts FEED_GUARDIAN. The reply merges member, guardian and food data and closes two UI
 * layers.
 */
using System.Collections;
using System.Collections.Generic;
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class FeedGuardianDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        //当前饲养次数不足时
        DGuildMember data = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        // Zero or negative remaining feeds stop here before any lookup.
        if (data.FeedGuardianTimes <= 0)
        {
            UIManager.Instance.popErrorDlg("ui.guild.guardian.feeding times not enough");
            return;
        }
        DGuild guildData = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        System.Collections.IList guardianList = FennoDexApplication.Instance.Variables["GuardianList"] as System.Collections.IList;
        // Current guardian's id is found through the guild's GuardianList keyed by
        // CurGuardianRefId, then resolved to the full record in the global GuardianList.
        string guardianRefId = guildData.GuardianList[guildData.CurGuardianRefId];
        DGuardian guardianData = LuaUtil.getValueWithIdFromList(guardianList, "Id_I", guardianRefId) as DGuardian;      
        IGuardianEvolution guardianEvol = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardianData.EvoLevel.ToString());
        // Satiation limit comes from the evolution spec keyed by the guardian's EvoLevel as a
        // string; reaching or exceeding it blocks feeding.
        if (guardianData.Satiation >= guardianEvol.Satiation)
        {
            UIManager.Instance.popErrorDlg("ui.guild.no need feeding");
            return;
        }
        Dictionary<string, object> paramDic = new Dictionary<string, object>();
        paramDic.Add("FoodType", "GuardianFood");
        // feedGuardian is passed as the chooser's callback, so the request is only sent after a
        // food is picked.
        UIManager.pushUI("Global", "UIChooseFood", paramDic, this.feedGuardian);
    }

    private void feedGuardian(string foodId)
    {
        HttpRequest httpRequest = HttpRequest.createInstance(typeof(MGuardianOperation));
        httpRequest.HandleMessage = this.handleMessage;
        MGuardianOperation msg = httpRequest.RequestData as MGuardianOperation;
        msg.OpType = MGuardianOperationConstants.FEED_GUARDIAN;
        msg.FoodId = foodId;
        HttpTransport.Instance.post(httpRequest);
        UIManager.waiting.show();
    }

    private void handleMessage(IRequest req)
    {
        MGuardianOperation msg = MessageUtil.getResponseData(req) as MGuardianOperation;
        // Member, guardian and food list are written without null checks, so the reply is expected
        // to carry all three.
        K0Util.instance.updatePlayerData(msg.ResGuildMember);
        K0Util.instance.updatePlayerData("GuardianList", msg.ResGuardian);
        K0Util.instance.updatePlayerDataList("FoodList", msg.ResFoodList);
        // Two layers are popped, closing the food chooser and the layer beneath it.
        UIManager.Instance.popUI(2, true);
        UIManager.waiting.hide();
    }
}
