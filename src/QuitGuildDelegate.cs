/*
 * Leaves the player's guild: the click posts QUIT_GUILD with the player's own id as MemberId and
 * the profile's guild id. The reply closes every open UI, updates player data from the returned
 * member, handles message extensions and switches the scene to Home.
 */
using UnityEngine;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using LitJson;
using FennoDex.Util;
using FennoDex.Delegate;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.UI;
using FennoDex.Event;

public class QuitGuildDelegate : UIDelegate {

    public void onClick(GameObject obj)
    {
        DPlayerProfile dp = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));

        request.HandleMessage = handleMessage;
        MGuildOperation gop = request.RequestData as MGuildOperation;
        gop.OpType = MGuildOperationConstants.QUIT_GUILD;
        gop.MemberId = dp.Id_I;
        gop.GuildId = dp.GuildId;

        HttpTransport.Instance.post(request);

        UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        var rep = req.getResponseData() as MGuildOperation;

        // UI is closed first, before player data changes and before the scene switch event is
        // pushed.
        UIManager.Instance.popAllUI();
		
		// common process
		K0Util.instance.updatePlayerData(rep.ResMember);
		K0Util.instance.checkMessageExtension(rep);
		
		GameEvent ge = LuaUtil.createGameEvent("Game.SwitchScene");
		ge.Param.Add("sceneName", "Home");        
		EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
		
        UIManager.waiting.hide();
    }

}
