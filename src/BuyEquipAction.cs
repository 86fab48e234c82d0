/*
 * Confirms and buys one equipment item. execute stores the equip from the event and shows a
 * confirmation prompt. On confirm it posts a BUY_EQUIP shop request for the home city, shows a
 * waiting indicator, hides the prompt and finishes at once without waiting for the reply.
 * handleMessage later merges profile and equipment into the player data, refreshes the main UI and
 * hides the waiting indicator.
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
/*购买装备行为组*/
public class BuyEquipAction : ConfirmAction
{
    IEquip equip;
	
	HomeController homeCtrl;
	UIMainController mainCtrl;
	
    public override void execute(IEvent e)
    {
        base.execute(e);
        JsonData config = FennoDexApplication.Instance.Config["string"] as JsonData;
        equip = e.Param["equip"] as IEquip;
        show(JsonUtil.getString("ui.buy.equip.confirm"));
    }
	
	/// <summary>
	/// Start caches the home and main UI controllers from the HomeRoot variable; onConfirm and
	/// handleMessage depend on both being set by then.
	/// </summary>
	void Start(){
		GameObject tempHome = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		homeCtrl = tempHome.GetComponent<HomeController>();
		mainCtrl = homeCtrl.mainUIObject.GetComponent<UIMainController>();
	}

    protected override void onConfirm()
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MShopOperation));
        request.HandleMessage = handleMessage;
        MShopOperation reqData = request.RequestData as MShopOperation;
        reqData.OpType = MShopOperationConstants.BUY_EQUIP;
        reqData.CityId = homeCtrl.data.Id_I;
        reqData.EquipId = equip.Id;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
        
        hide(false);
        // The action finishes before the reply arrives; the reply is handled through the callback
        // bound to the request.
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
        DEquip nequip = response.ResEquip;
        DBag bag = response.ResBag;
        DCity city = response.ResCity;
        if (response.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(response.ResPlayerProfile);
            mainCtrl.updateRes();
        }
        if (nequip != null)
        {
            K0Util.instance.updatePlayerData("EquipList", nequip);
			mainCtrl.SetGoldAndDiamondAndFriend();
		}
        UIManager.waiting.hide();
        K0Util.instance.checkMessageExtension(response);
    }
}
