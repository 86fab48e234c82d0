/*
 * Handles the lose button at the end of a battle by sending the player to the scene that matches
 * the battle type, read from the BattleController on the battle root. World, sky and king battles
 * push a scene switch event. An arena loss is reported to the server first, and the switch to Home
 * happens in the reply handler. A wild loss either offers a task guide or returns to the wild
 * adventure scene. Any battle type not listed only closes the open UI.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;

public class LoseToWorldDelegate : FennoDex.Delegate.UIDelegate
{
    public LoseToWorldDelegate()
    {
    }

    public void onClick(UnityEngine.GameObject obj)
    {
        // BattleRoot must be present in the application variables and carry a BattleController,
        // because the battle type is read from it.
        UnityEngine.GameObject gameObject = FennoDex.Application.FennoDexApplication.Instance.Variables["BattleRoot"] as UnityEngine.GameObject;
        BattleController component = gameObject.GetComponent<BattleController>();
        // Every open UI closes first, whatever the battle type (the arena's before its reply
        // arrives), so the wild case's confirm dialog below stays open.
        UIManager.Instance.popAllUI();
        switch (component.battleType)
        {
            case BattleType.BT_PVE_WORLD:
            {
                GameEvent gameEvent = LuaUtil.createGameEvent("Game.SwitchScene");
                gameEvent.Param.Add("sceneName", "World");
                EventManager.Instance.pushEvent(gameEvent, FennoDex.Application.FennoDexApplication.Instance.gameObject);
                break;
            }
            case BattleType.BT_PVE_SKY:
            {
                GameEvent gameEvent2 = LuaUtil.createGameEvent("Game.SwitchScene");
                gameEvent2.Param.Add("sceneName", "Sky");
                EventManager.Instance.pushEvent(gameEvent2, FennoDex.Application.FennoDexApplication.Instance.gameObject);
                break;
            }
            case BattleType.BT_PVE_KING:
            {
                GameEvent gameEvent3 = LuaUtil.createGameEvent("Game.SwitchScene");
                gameEvent3.Param.Add("sceneName", "KingScene");
                EventManager.Instance.pushEvent(gameEvent3, FennoDex.Application.FennoDexApplication.Instance.gameObject);
                break;
            }
            // An arena loss sends a LOSE operation carrying the opponent's arena record and shows
            // the waiting overlay; handleHttpMessage hides the overlay and switches scene once the
            // reply arrives.
            case BattleType.BT_PVP_ARENA:
            {
                HttpRequest httpRequest = HttpRequest.createInstance(typeof(MArenaOperation));
                httpRequest.HandleMessage = new RequestCallback(handleHttpMessage);
                MArenaOperation mArenaOperation = httpRequest.RequestData as MArenaOperation;
                mArenaOperation.OpType = MArenaOperationConstants.LOSE;
                DArena reArena = FennoDex.Application.FennoDexApplication.Instance.Variables["enemyArena"] as DArena;
                mArenaOperation.ReArena = reArena;
                HttpTransport.Instance.post(httpRequest);
                UIManager.waiting.show();
                break;
            }
            case BattleType.BT_PVE_WILD:
            {
                DFoodCity dFoodCity = FennoDex.Application.FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
                // A wild level given as the literal text "null" is treated the same as an empty
                // one.
                if (dFoodCity.WildLevel.Equals("null") || dFoodCity.WildLevel.Equals(string.Empty))
                {
                    // With no wild level, the player gets a confirm dialog whose callback pushes
                    // the task guide event for "state-8" and then closes all UI again.
                    UIManager.Instance.popConfirmDlg("ui.explore.lose", delegate
                    {
                        GameEvent gameEvent4 = LuaUtil.createGameEvent("Game.TaskGuide");
                        gameEvent4.Param.Add("functionName", "state-8");
                        EventManager.Instance.pushEvent(gameEvent4, FennoDex.Application.FennoDexApplication.Instance.gameObject);
                        UIManager.Instance.popAllUI();
                    }, null, "CommonConfirm", new object[0]);
                }
                else
                {
                    FennoDex.Application.FennoDexApplication.switchScene("WildAdventure", null);
                }
                break;
            }
        }
    }

    private void handleHttpMessage(IRequest req)
    {
        MArenaOperation mArenaOperation = MessageUtil.getResponseData(req) as MArenaOperation;
        // The cached arena record of the player is replaced only when the reply carries one;
        // otherwise the earlier value stays.
        if (mArenaOperation.ReArena != null)
        {
            FennoDex.Application.FennoDexApplication.Instance.Variables["selfArena"] = mArenaOperation.ReArena;
        }
        // The switch to Home is pushed before the message extension check and before the overlay
        // is hidden.
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.SwitchScene");
        gameEvent.Param.Add("sceneName", "Home");
        EventManager.Instance.pushEvent(gameEvent, FennoDex.Application.FennoDexApplication.Instance.gameObject);
        K0Util.instance.checkMessageExtension(mArenaOperation);
        UIManager.waiting.hide();
    }
}
