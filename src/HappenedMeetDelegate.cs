/*
 * Starts one encounter in the wild adventure scene. onClick posts a START_ONCE_LEVEL request.
 * handleHttpMessage stores the returned city and records its WildMonsterId in the shared variables
 * under current_monsterId. It then tells the scene controller on the WildAdventureRoot object
 * which monster was met and disables the button.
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

public class HappenedMeetDelegate : UIDelegate
{
    public UIButton happenedMeetBtn;
    public HappenedMeetDelegate()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        HttpRequest httpReq = HttpRequest.createInstance(typeof(MFoodWildBattle));
        httpReq.HandleMessage = handleHttpMessage;
        MFoodWildBattle mWild = httpReq.RequestData as MFoodWildBattle;
        mWild.OpType = MFoodWildBattleConstants.START_ONCE_LEVEL;
        HttpTransport.Instance.post(httpReq);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MFoodWildBattle mWild = (com.message.thrift.city.MFoodWildBattle)MessageUtil.getResponseData(req);
       
        // The handler relies on the response carrying ResFoodCity, whose WildMonsterId is read
        // twice further down.
        K0Util.instance.updatePlayerData(mWild.ResFoodCity);

       
        K0Util.instance.checkMessageExtension(mWild);
        UIManager.waiting.hide();
        UnityEngine.GameObject wildAdventureRoot = FennoDexApplication.Instance.Variables["WildAdventureRoot"] as UnityEngine.GameObject;

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_monsterId", mWild.ResFoodCity.WildMonsterId);
        wildAdventureRoot.GetComponent<WildAdventureSceneController>().happenedMeetSth(mWild.ResFoodCity.WildMonsterId);

        // Disabling happenedMeetBtn keeps it from being pressed again once the encounter has
        // started.
        happenedMeetBtn.isEnabled = false;


    }
}
