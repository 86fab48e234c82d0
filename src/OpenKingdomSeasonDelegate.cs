/*
 * Opens the kingdom season. onClick posts an OPEN_SEASON operation and shows the waiting
 * indicator. handleHttpMessage copies the reply into the shared application variables and updates
 * player data from the returned season. It then pushes a "Game.SwitchScene" event for "KingSeason"
 * on the application object and finally hides the waiting indicator.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Util;
using UnityEngine;

using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using FennoDex.UI;

public class OpenKingdomSeasonDelegate : UIDelegate
{

    public void onClick(GameObject obj)
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
        req.HandleMessage = handleHttpMessage;
        MKingdomSeasonOperation res = req.RequestData as MKingdomSeasonOperation;
        res.OpType = MKingdomSeasonOperationConstants.OPEN_SEASON;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();

    }

    private void handleHttpMessage(IRequest req)
    {
        MKingdomSeasonOperation res = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;

        // Each of these six fields is written only when present; a null field leaves the previous
        // value under that key in place.
        if (res.MatchingList != null)
        {
            LuaUtil.setValueWithStringKeyToDictionary(
                        FennoDexApplication.Instance.Variables, "KingdomSeasonMatchingSixteenList", res.MatchingList);
        }

        if (res.SelfMatch != null)
        {
            LuaUtil.setValueWithStringKeyToDictionary(
                        FennoDexApplication.Instance.Variables, "SelfKingdomSeasonMatching", res.SelfMatch);

        }
        if (res.ResKingdomList != null)
        {
            LuaUtil.setValueWithStringKeyToDictionary(
                        FennoDexApplication.Instance.Variables, "KingSeasonKingList", res.ResKingdomList);
        }
        if (res.ThridSeasonStage != null)
        {
            LuaUtil.setValueWithStringKeyToDictionary(
                        FennoDexApplication.Instance.Variables, "ThirdKingdomSeasonStage", res.ThridSeasonStage);
        }
        if (res.ThridMatch != null)
        {
            LuaUtil.setValueWithStringKeyToDictionary(
                        FennoDexApplication.Instance.Variables, "ThirdKingdomSeasonMatching", res.ThridMatch);
        }
        if (res.SeasonRanking != null)
        {
            LuaUtil.setValueWithStringKeyToDictionary(
                        FennoDexApplication.Instance.Variables, "KingSeasonRanking", res.SeasonRanking);
        }


        // These three keys are set on every reply, without a null check.
        LuaUtil.setValueWithStringKeyToDictionary(
                    FennoDexApplication.Instance.Variables, "EnemyKingdom", res.ResKingdom);

        LuaUtil.setValueWithStringKeyToDictionary(
                    FennoDexApplication.Instance.Variables, "CurKingdomSeasonStage", res.SeasonStage);
        

        LuaUtil.setValueWithStringKeyToDictionary(
                    FennoDexApplication.Instance.Variables, "DKingdomSeason", res.ResKingdomSeason);

		// Player data is refreshed from the season object here, not from a player profile.
		K0Util.instance.updatePlayerData(res.ResKingdomSeason);

        // The scene switch comes after every variable is set, so whatever the new scene reads from
        // them already holds this reply.
        GameEvent ev = LuaUtil.createGameEvent("Game.SwitchScene");
        ev.Param.Add("sceneName", "KingSeason");
        EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);
        
        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();
    }
}
