/*
 * Buys a shop gift pack after a confirmation prompt. execute keeps the awardId from the event and
 * shows the prompt. onConfirm builds a shop request whose item and shop type come from the
 * selectShopItem and shopType application variables, posts it, shows a waiting indicator and
 * finishes right away. handleMessage merges the shop, profile, each award list and the bag into
 * player data, refreshes the gold, diamond and friend display, pops one UI layer and hides the
 * waiting indicator.
 */
using UnityEngine;
using FennoDex.Action;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using FennoDex.Event;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using com.message.thrift;
using com.model.thrift.game;
using FennoDex.Network.Http;


/*购买礼包行为组*/
public class BuyShopAwardAction : ConfirmAction
{
	string awardId;
	/// <summary>
	/// Read in Start from the DCity application variable; onConfirm needs it for the city id.
	/// </summary>
	DCity city;
	
	UIMainController mainCtrl;
	
	void Start(){
		city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		mainCtrl = UIMainController.Instance;
	}
    public override void execute(IEvent e)
    {
        base.execute(e);
        JsonData config = FennoDexApplication.Instance.Config["string"] as JsonData;
        awardId = (string)e.Param["awardId"];
        show(JsonUtil.getString("ui.buy.equip.confirm"));
    }

    protected override void onConfirm()
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MShopOperation));
        request.HandleMessage = handleMessage;
        MShopOperation reqData = request.RequestData as MShopOperation;
        reqData.OpType = MShopOperationConstants.BUY_EQUIP;
        reqData.CityId = city.Id_I;
        // The item id comes from the application variable, not from awardId, so selectShopItem and
        // shopType must be set before this action is confirmed.
        reqData.EquipId = FennoDexApplication.Instance.Variables["selectShopItem"] as string;
        reqData.ShopType = FennoDexApplication.Instance.Variables["shopType"] as string;
        HttpTransport.Instance.post(request);
       UIManager.waiting.show();

        hide(false);
        this.finish();
    }

    protected override void onCancel()
    {
        hide(false);
        this.finish();
    }

    private void handleMessage(IRequest req)
    {
        MShopOperation response = MessageUtil.getResponseData(req) as MShopOperation;
        DBag nbag = response.ResBag;
        DCity ncity = response.ResCity;
        DShop nShop = response.ResShop;
        if (nShop != null)
        {
            K0Util.instance.updatePlayerData(nShop);
        }
        if (response.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(response.ResPlayerProfile);
			mainCtrl.updateRes();
        }
        // Each award list is merged only when present, but response.Award itself is dereferenced
        // without a check, so the reply must carry an Award.
        if (response.Award.EquipList != null)
        {
            K0Util.instance.updatePlayerDataList("EquipList", response.Award.EquipList);
        }
        if (response.Award.GemList != null)
        {
            K0Util.instance.updatePlayerDataList("GemList", response.Award.GemList);
        }
        if (response.Award.MedicaList != null)
        {
            K0Util.instance.updatePlayerDataList("MedicaList", response.Award.MedicaList);
        }
        if (response.Award.PropList != null)
        {
            K0Util.instance.updatePlayerDataList("PropList", response.Award.PropList);
        }
        if (response.Award.HeroChipList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroChipList", response.Award.HeroChipList);
        }
        if (response.ResBag != null)
        {
            K0Util.instance.updatePlayerData(response.ResBag);
        }
        // The currency display is refreshed even when no profile came back.
        this.mainCtrl.SetGoldAndDiamondAndFriend();
		UIManager.Instance.popUI(1, true);
		UIManager.waiting.hide();
		K0Util.instance.checkMessageExtension(response);
    }
}
