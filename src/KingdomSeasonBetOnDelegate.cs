/*
 * Places a bet on the player shown by the ranking name controller. onClick looks up the stage
 * award spec for the matching's schedule and asks for confirmation, passing the spec's bet amount
 * as the message argument. On confirm, betOn posts a BET_ON operation with the chosen player's id.
 * The reply updates the player profile, stores the returned stage as "CurKingdomSeasonStage", and
 * redraws the sixteen-player view through the root controller.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

public class KingdomSeasonBetOnDelegate : UIDelegate 
{

    public UIRankingNameController ctrl;
    public void onClick(GameObject obj) 
    {
	    IKingdomSeasonStageAward tSpec = FennoDexApplication.getSpecItem<IKingdomSeasonStageAward>(ctrl.matching.Schedule_K);
	    
	    object[] temp = new object[1];
	    temp[0] = tSpec.BetOnNum;
	    // betOn runs only from the confirm button; null is passed as the cancel action.
	    UIManager.Instance.popConfirmDlg("ui.kingseason.isbet", betOn, null, "CommonConfirm-2", temp);
    }
    private void betOn()
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
        req.HandleMessage = handleHttpMessage;
        MKingdomSeasonOperation res = req.RequestData as MKingdomSeasonOperation;
        res.OpType = MKingdomSeasonOperationConstants.BET_ON;
		res.PlayerId = ctrl.getPlayerId();
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MKingdomSeasonOperation res = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;
        
		K0Util.instance.updatePlayerData(res.ResPlayerProfile);
		LuaUtil.setValueWithStringKeyToDictionary(
                    FennoDexApplication.Instance.Variables, "CurKingdomSeasonStage", res.SeasonStage);
		ctrl.rootCtrl.sixteenDetailInfo();
        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();
    }
}
