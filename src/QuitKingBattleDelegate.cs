/*
 * Asks for confirmation before leaving a battle, then picks the exit by the current battle type.
 * Guild battle types return to the GuildCombat scene and guardian battles return to GuildScene.
 * Any other type reports a competition loss to the server before switching to KingScene.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Event;
public class QuitKingBattleDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        UIManager.Instance.popConfirmDlg("ui.Pvp.run", quitBattle, null, "CommonConfirm-2");
    }

    private void quitBattle()
    {
		// The running battle controller is read from the shared Variables at confirm time, so the
		// type is that of the battle on screen when the player accepts.
		BattleController sceneCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as BattleController;
		if (sceneCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_GUARDIAN ||
		    sceneCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC ||
		    sceneCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_HERO)
		{
			FennoDexApplication.switchScene("GuildCombat");
		}
		else if (sceneCtrl.battleType == BattleType.BT_PVE_GUARDIAN)
		{
			FennoDexApplication.switchScene("GuildScene");
		}
		else
		{
	        
			HttpRequest kingRequest = HttpRequest.createInstance(typeof(MKingdomOperation));
			kingRequest.HandleMessage = handleKingMessage;
			MKingdomOperation kingMessage = kingRequest.RequestData as MKingdomOperation;
			kingMessage.OpType = MKingdomOperationConstants.COMPETITION_LOSE;
			HttpTransport.Instance.post(kingRequest);
		}
    
    }

    private void handleKingMessage(IRequest req)
	{
		MKingdomOperation response = MessageUtil.getResponseData(req) as MKingdomOperation;
		// The kingdom is merged only when the reply returns one; the scene switch happens either
		// way.
		if (response.ResKingdom != null)
		{
            K0Util.instance.updatePlayerData(response.ResKingdom);
		}
        K0Util.instance.checkMessageExtension(response);
            
		GameEvent swithSceneEvent = LuaUtil.createGameEvent("Game.SwitchScene");
		swithSceneEvent.Param.Add("sceneName", "KingScene");
		EventManager.Instance.pushEvent(swithSceneEvent, FennoDexApplication.Instance.gameObject);
	}
}
