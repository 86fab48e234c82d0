/*
 * Starts the guild battle. A click posts an OPEN_BATTLE operation and shows the waiting indicator.
 * The reply's battle record and strong-point list are stored as "DGuildBattle" and
 * "guildBattlePointList", and a scene switch to GuildCombat is pushed.
 */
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

public class OpenGuildBattleDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        request.HandleMessage = handleHttpMessage;
        MGuildBattleOperation msg = request.RequestData as MGuildBattleOperation;
        // Only the operation type is set; no point or team is needed to open the battle.
        msg.OpType = MGuildBattleOperationConstants.OPEN_BATTLE;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MGuildBattleOperation response = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        com.model.thrift.game.DGuildBattle guildBattle = response.GuildBattle;
        List<com.model.thrift.game.DGuildBattleStrongPoint> list = response.ResGuildBattleStrongPointList;
        // Both values are written before the SwitchScene event is pushed. The point list stored
        // here is the one the point handlers later update and read back.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuildBattle", guildBattle);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "guildBattlePointList", list);
        var ge = LuaUtil.createGameEvent("Game.SwitchScene");
        ge.Param.Add("sceneName", "GuildCombat");
        EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
        K0Util.instance.checkMessageExtension(response);
        UIManager.waiting.hide();
    }

}
