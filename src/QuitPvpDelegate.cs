/*
 * Lets the player surrender a PvP battle through a confirmation dialog whose text and outcome
 * depend on the battle type. Time is frozen while the dialog is open. Confirming runs the matching
 * surrender path and resumes normal speed, while cancelling restores the battle's own time scale.
 * Ordinary arena battles report a loss to the server and return to PvpScene when the reply
 * arrives.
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
using com.model.thrift.game;
public class QuitPvpDelegate : UIDelegate
{
    public void onClick(GameObject obj)
	{
		BattleController sceneCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as BattleController;
		if (sceneCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_HERO)
		{
			UIManager.Instance.popConfirmDlg("ui.GuildBattle.run", battleGFail, backBattle, "CommonConfirm-2");
		}
		else if (sceneCtrl.battleType == BattleType.BT_PVP_KINGDOM_SEASON)
		{
			UIManager.Instance.popConfirmDlg("ui.Kingseason.run", battleKFail, backBattle, "CommonConfirm-2");
		}
		else
		{
			UIManager.Instance.popConfirmDlg("ui.Pvp.run", battleFail, backBattle, "CommonConfirm-2");
		}
		// Set after the dialog is requested, so the battle stays paused until one of the dialog's
		// buttons is pressed.
		Time.timeScale = 0f;
	}

    private void battleFail()
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MArenaOperation));
        request.HandleMessage = handleHttpMessage;
        MArenaOperation message = request.RequestData as MArenaOperation;
        message.OpType = MArenaOperationConstants.LOSE;
        // The opponent's arena record is read from the shared Variables and sent along with the
        // LOSE request.
        DArena enemyArena = FennoDexApplication.Instance.Variables["enemyArena"] as DArena;
        message.ReArena = enemyArena;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
   		Time.timeScale = 1f;
    }

	private void battleKFail()
	{
		// King-season battles surrender through their scene controller rather than through a
		// server call made here.
		BattlePVPKingSeasonController sceneCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as BattlePVPKingSeasonController;
		sceneCtrl.surrender();
	
		Time.timeScale = 1f;
	}

	private void battleGFail()
	{
		FennoDexApplication.switchScene("GuildCombat");
		Time.timeScale = 1f;
	}


	private void backBattle()
    {
		Time.timeScale = BattleController.battleTimeScale;
	}

    private void handleHttpMessage(IRequest req)
    {
		MArenaOperation response = MessageUtil.getResponseData(req) as MArenaOperation;
        if (response.ReArena != null)
        {
            // The stored self arena is overwritten only when the reply carries one.
            FennoDexApplication.Instance.Variables["selfArena"] = response.ReArena;
        }
            
        GameEvent eventSwitch = LuaUtil.createGameEvent("Game.SwitchScene");
        eventSwitch.Param.Add("sceneName", "PvpScene");
        EventManager.Instance.pushEvent(eventSwitch, FennoDexApplication.Instance.gameObject);

        K0Util.instance.checkMessageExtension(response);
        UIManager.Instance.popAllUI();
        UIManager.waiting.hide();
    }
}
