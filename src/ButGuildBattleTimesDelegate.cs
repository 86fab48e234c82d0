/*
 * Lets the player buy more guild battle attempts. A click shows a confirm dialog with the diamond
 * price and the remaining count, and buy is that dialog's callback. buy posts a BUY_GUILD_BATTLE
 * vip operation and shows the waiting indicator. The reply handler refreshes the cached profile,
 * vip and guild member data, rewrites the challenge count label on ctrl and hides the indicator.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Network.Http.Request;

public class ButGuildBattleTimesDelegate : UIDelegate
{
    public UIGuildBattleController ctrl;

    public override void onClick(UnityEngine.GameObject obj)
    {
        DVip data = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        IVip vipSpec = FennoDexApplication.getSpecItem<IVip>(data.VipLevel.ToString());
        IGuild guildSpec = FennoDexApplication.getSpecItem<IGuild>("1");
        object[] obj1 = new object[2];

        // Attempts already used, which is the VIP level's allowance minus what remains, serve as
        // an index into the price table. For example, an allowance of 5 with 2 remaining gives
        // index 3; with a 3-entry table that index is clamped to 2, the last price.
        int temp = vipSpec.GuildBattleTimes - data.RemainGuildBattleTimes;
        if (temp >= guildSpec.GuildBattleDiamond.Length)
            temp = guildSpec.GuildBattleDiamond.Length - 1;

        obj1[0] = guildSpec.GuildBattleDiamond[temp];
        obj1[1] = data.RemainGuildBattleTimes;
        // The price and the remaining count go to the dialog as its arguments, in that order, and
        // buy is registered as its callback.
        UIManager.Instance.popConfirmDlg("ui.guildbattle.isbuy", new PopConfirmDlgAction.callBack(buy), null, "CommonConfirm-2",
            obj1);
    }

    void buy()
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MVipOperation));
        req.HandleMessage = handleHttpMessage;
        MVipOperation message = req.RequestData as MVipOperation;
        message.OpType = MVipOperationConstants.BUY_GUILD_BATTLE;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    void handleHttpMessage(IRequest req)
    {
        MVipOperation response = MessageUtil.getResponseData(req) as MVipOperation;
        K0Util.instance.updatePlayerData(response.ResPlayerProfile);
        K0Util.instance.updatePlayerData(response.ResVipData);
        K0Util.instance.updatePlayerData(response.ResGuildMember);
        LitJson.JsonData data = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;
        // The label is built from the returned member record's battle count, so it shows the
        // server's value rather than a locally adjusted one.
        ctrl.challengeNumL.text = JsonUtil.getString("ui.guildbattle.leftchallengetime", response.ResGuildMember.GuildBattleTimes);
        K0Util.instance.checkMessageExtension(response);
        UIManager.waiting.hide();
    }
}
