/*
 * Opens the king scene from the carriage building. The first call requests random enemy kingdoms
 * from the server, sorts them by KingFighting and caches them with their VIP levels in the shared
 * variables. Later calls use that cache and go straight to the scene check. The scene switch
 * happens only when the player's level is above the global KingTable value; otherwise a common
 * error event is pushed.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class OpenCarriageAction : FrameAction {

    public GameObject root;

    public OpenCarriageAction() {
    }

    public override void execute(IEvent e) {
        //open request
        if (FennoDexApplication.Instance.Variables.ContainsKey("RandEnemyKings")) {//have request once; then dont request again
            enterKingScene();
        } else {
            randEnemyKings();
        }
    }

    private void enterKingScene() {
        DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        DGlobalProfile global = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
        // Strictly greater: a player whose level equals KingTable gets the error instead of the
        // scene.
        if (profile.Level_K > global.KingTable) {
            GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
            evt.Param.Add("sceneName", "KingScene");
            EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
        } else {
            GameEvent errorEvt = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
            // The message is a string key for the error handler.
            errorEvt.Param.Add("message", "ui.building.carriage.error");
            EventManager.Instance.pushEvent(errorEvt, FennoDexApplication.Instance.gameObject);
        }
    }

    private void randEnemyKings() {
        DKingdom self = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;

        HttpRequest req = HttpRequest.createInstance(typeof(MKingdomOperation));
        req.HandleMessage = this.handleHttpMessage;
        MKingdomOperation message = req.RequestData as MKingdomOperation;
        // The request carries only the operation type and matching type "2".
        message.OpType = MKingdomOperationConstants.COMPETITION_MATCHING;
        message.MatchingType = "2";
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req) {
        MKingdomOperation res = MessageUtil.getResponseData(req) as MKingdomOperation;
        // If the reply has no enemy list, nothing is cached, so the next execute sends the request
        // again.
        if (res.ResEnemyKings != null) {
            List<DKingdom> list = res.ResEnemyKings;
            // Ascending order, so the weakest KingFighting comes first.
            list.Sort(ListCompare);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "RandEnemyKings", list);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "RandEnemyVips", res.ResVipLvList);
        } else {
        }
        // Runs whether or not enemies came back, so the level check still decides the scene
        // switch.
        enterKingScene();

        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();
    }

    /// <summary>
    /// Orders by KingFighting ascending: left 300 and right 500 return -1, putting left first.
    /// </summary>
    protected int ListCompare(DKingdom left, DKingdom right) {
        if (left.KingFighting > right.KingFighting) {
            return 1;
        } else if (left.KingFighting < right.KingFighting) {
            return -1;
        } else {
            return 0;
        }
    }
}
