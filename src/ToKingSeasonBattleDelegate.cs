/*
 * Starts a king-season PVP battle. A click posts a START_BATTLE request and shows the waiting
 * indicator. The response handler stores the opponent kingdom in the shared Variables under
 * "EnemyKingdom", builds both teams and enters the battle scene. The season screens' pairing and
 * result widgets later read that stored kingdom.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.bean.game.spec;
using com.message.thrift.city;
using com.model.thrift.game;
using System.Collections.Generic;

public class ToKingSeasonBattleDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
        MKingdomSeasonOperation operation = req.RequestData as MKingdomSeasonOperation;
        // The handler is attached before posting so the response reaches handleKingSeasonMessage,
        // which also hides the waiting indicator that this click shows.
        req.HandleMessage = this.handleKingSeasonMessage;
        operation.OpType = MKingdomSeasonOperationConstants.START_BATTLE; 

        HttpTransport.Instance.post(req);

        UIManager.waiting.show();
    }

    private void handleKingSeasonMessage(IRequest req)
    {
        MKingdomSeasonOperation op = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;

        DKingdom enemyKingdom = op.ResKingdom;

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "EnemyKingdom", enemyKingdom);

        DKingdom kingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;

        IConstant starConfig = FennoDexApplication.getSpecItem<IConstant>("constant-13");

        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("selfName", kingdom.Name);
        map.Add("enemyName", enemyKingdom.Name);
       
        List<DHero> heros = kingdom.SeasonTeamList;

        List<DHero> enemyHeros = enemyKingdom.SeasonTeamList;

        // A kingdom with no season team enters the battle with an empty list rather than null, on
        // either side.
        if(heros == null)
        {
            heros = new List<DHero>();
        }

        if(enemyHeros == null)
        {
            enemyHeros = new List<DHero>();
        }

        // The spec value of "constant-13" is passed through as the star config, and the map gives
        // the battle both kingdom names.
        BattleController.EnterBattle(BattleEnemyType.BET_KING_SEASON, BattleType.BT_PVP_KINGDOM_SEASON, 
            heros, enemyHeros, "b-king-2", 0.3f, false, starConfig.Value, map);

        UIManager.waiting.hide();
    }

}
