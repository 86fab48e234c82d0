/*
 * Applies the player to the kingdom season. onClick checks the player's kingdom level and the
 * king's fight force against the season spec with key "1", shows an error and stops if either
 * falls short, and otherwise posts an APPLY_SEASON operation. handleHttpMessage stores the
 * returned season as "DKingdomSeason" in the shared application variables, re-initialises the
 * season scene's main UI, and pushes the combat preparation UI for a kingdom-season battle.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Util;
using UnityEngine;

using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Network.Http.Request;
using FennoDex.UI;

using com.model.bean.game.spec;

public class ApplyKingdomSeasonDelegate : UIDelegate {

    public void onClick(GameObject obj) 
    {
        IKingdomSeason toSpec = FennoDexApplication.getSpecItem<IKingdomSeason>("1");
        DKingdom kingDom = HomeController.getKingdom(false);
        DPlayerProfile profile = HomeController.getPlayerProfile(false);
        // The level check runs before the fight-force check, so a player short on both sees only
        // the level error.
        if (profile.Level_K < toSpec.LvLimit)
        {
            UIManager.Instance.popErrorDlg("ui.kingseason.notenoughlv");
            return;
        }
        if (K0Util.getKingFightForce() < toSpec.FightLimit)
        {
            UIManager.Instance.popErrorDlg("ui.kingseason.notenoughdps");
            return;
        }

        HttpRequest req = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
        req.HandleMessage = handleHttpMessage;
        MKingdomSeasonOperation res = req.RequestData as MKingdomSeasonOperation;
        res.OpType = MKingdomSeasonOperationConstants.APPLY_SEASON;

        HttpTransport.Instance.post(req);
        // handleHttpMessage hides the indicator once the reply is handled.
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MKingdomSeasonOperation res = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;

        LuaUtil.setValueWithStringKeyToDictionary(
                    FennoDexApplication.Instance.Variables, "DKingdomSeason", res.ResKingdomSeason);
        // The scene controller is read from "SceneCtrl" and used without a null check, so this
        // reply is expected while the season scene is loaded.
        KingdomSeasonSceneController ctrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as KingdomSeasonSceneController;
        ctrl.mainUI.init();

        /// pop battle picker
        System.Collections.Generic.Dictionary<string, object> primary = 
        new System.Collections.Generic.Dictionary<string,object>();
        primary.Add("EnemyType", BattleEnemyType.BET_MONSTER);
        primary.Add("BattleType", BattleType.BT_PVP_KINGDOM_SEASON);
        
        UIManager.pushUI("Global", "UICombatPrepare", primary);
        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();
    }
}
