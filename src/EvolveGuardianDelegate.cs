/*
 * Evolves the guild guardian with a single EVOLVE_GUARDIAN request that carries no parameters
 * besides the operation type. The reply merges profile, guild member, guardian and guild data. It
 * closes one UI layer and refreshes the guild scene's guardian and red flags. It then opens the
 * evolution info panel with the returned guardian.
 */
using com.model.bean.game.spec;
using fastJSON;
using UnityEngine;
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

public class EvolveGuardianDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MGuardianOperation));
        request.HandleMessage = this.handleHttpMessage;
        MGuardianOperation msg = request.RequestData as MGuardianOperation;
        msg.OpType = MGuardianOperationConstants.EVOLVE_GUARDIAN;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MGuardianOperation msg = MessageUtil.getResponseData(req) as MGuardianOperation;
        if (msg.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
        }
        if (msg.ResGuildMember != null)
        {
            K0Util.instance.updatePlayerData(msg.ResGuildMember);
        }
        if (msg.ResGuardian != null)
        {
            K0Util.instance.updatePlayerData("GuardianList", msg.ResGuardian);
        }
        if (msg.ResGuild != null)
        {
            K0Util.instance.updatePlayerData(msg.ResGuild);
        }
        K0Util.instance.checkMessageExtension(msg);
        // Current layer is closed before the scene is refreshed and the result panel pushed on
        // top.
        UIManager.Instance.popUI(1, true);
        GuildSceneController guildCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as GuildSceneController;
        guildCtrl.setGuardian();
        guildCtrl.refreshRedFlag();
        // Result panel receives the evolved guardian from the reply as its data.
        UIManager.pushUI("GuildScene", "UIGuildShouhushou-jinhuaInfo", msg.ResGuardian, null);
        UIManager.waiting.hide();
    }
}
