/*
 * Abandons the current wild adventure once the player confirms. onClick only opens a confirmation
 * dialog whose confirm callback is giveUp, so no request is sent on cancel. giveUp posts an
 * OVER_WILD_BATTLE request, and handleHttpMessage stores the returned city and hero list, then
 * switches back to the Home scene.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;

public class GiveUpAdventureDelegate : UIDelegate
{
    public UIWildAdventureController uiWildAdventureCtrl;
	public GiveUpAdventureDelegate ()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        UIManager.Instance.popConfirmDlg("ui.explore.isgiveup", giveUp, null, "CommonConfirm-2");
    }

    private void giveUp()
    {
        HttpRequest httpReq = HttpRequest.createInstance(typeof(MFoodWildBattle));
        httpReq.HandleMessage = handleHttpMessage;
        MFoodWildBattle mWild = httpReq.RequestData as MFoodWildBattle;
        mWild.OpType = MFoodWildBattleConstants.OVER_WILD_BATTLE;
        HttpTransport.Instance.post(httpReq);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MFoodWildBattle mWild = (com.message.thrift.city.MFoodWildBattle)MessageUtil.getResponseData(req);

        if (mWild.ResFoodCity != null)
        {
            K0Util.instance.updatePlayerData(mWild.ResFoodCity);
        }
        if (mWild.ResHeroList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroList", mWild.ResHeroList);
        }


        K0Util.instance.checkMessageExtension(mWild);
        // The scene switch is pushed and run at once on the application object, before the waiting
        // indicator is hidden.
        GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
        evt.Param.Add("sceneName", "Home");
        EventManager.Instance.pushEventAndExcute(evt, FennoDexApplication.Instance.gameObject);
        UIManager.waiting.hide();
    }
}
