/*
 * Buys the shop item held in the "selectShopItem" variable after a confirmation dialog. The
 * request also carries the current city id and the "shopType" variable, so both must be set before
 * the click. The response handler merges each part the server returned into player data, skipping
 * any that are null: the shop, the profile, the award lists and the bag. It then refreshes the
 * header, closes the waiting indicator and runs the message-extension check.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using com.model.bean.game.spec;

public class BuyShopEquipDelegate : UIDelegate {
	public void onClick(GameObject obj){
		UIManager.Instance.popConfirmDlg("ui.buy.equip.confirm",this.buy,null,"CommonConfirm-2");
	}

	private void buy(){
		com.model.thrift.game.DCity dcity = HomeController.getCity();

		HttpRequest msg = HttpRequest.createInstance(typeof(MShopOperation));
		msg.HandleMessage = handleMessage;
		MShopOperation requestMessage = (MShopOperation)msg.RequestData;
		requestMessage.OpType = MShopOperationConstants.BUY_EQUIP;
		requestMessage.CityId = dcity.Id_I;
		requestMessage.EquipId = FennoDexApplication.Instance.Variables["selectShopItem"] as string;
		requestMessage.ShopType = FennoDexApplication.Instance.Variables["shopType"] as string;
		HttpTransport.Instance.post(msg);
		UIManager.waiting.show();
	}

	private void handleMessage(IRequest req){
		MShopOperation responseMessage = (MShopOperation)MessageUtil.getResponseData(req);

		com.model.thrift.game.DBag bag = responseMessage.ResBag;
		com.model.thrift.game.DCity city = responseMessage.ResCity;
		com.model.thrift.game.DShop shop = responseMessage.ResShop;

		if(shop!=null){
			K0Util.instance.updatePlayerData(shop);
		}

		// The resource bar is refreshed only when a new profile arrived.
		if(responseMessage.ResPlayerProfile!=null){
			K0Util.instance.updatePlayerData(responseMessage.ResPlayerProfile);
			UIMainController.Instance.updateRes();
		}

		// Each award list is merged under the key of the same name. Only the lists may be null,
		// because Award itself is read directly.
		if(responseMessage.Award.EquipList!=null){
			K0Util.instance.updatePlayerDataList("EquipList",responseMessage.Award.EquipList);
		}

		if(responseMessage.Award.GemList!=null){
			K0Util.instance.updatePlayerDataList("GemList",responseMessage.Award.GemList);
		}

		if(responseMessage.Award.MedicaList!=null){
			K0Util.instance.updatePlayerDataList("MedicaList",responseMessage.Award.MedicaList);
		}

		if(responseMessage.Award.PropList!=null){
			K0Util.instance.updatePlayerDataList("PropList",responseMessage.Award.PropList);
		}

		if(responseMessage.Award.HeroChipList!=null){
			K0Util.instance.updatePlayerDataList("HeroChipList",responseMessage.Award.HeroChipList);
		}

		if(responseMessage.ResBag != null){
			K0Util.instance.updatePlayerData(responseMessage.ResBag);
		}
		
		// Gold, diamond and friend totals are redrawn on every response, even when no profile came
		// back.
		UIMainController.Instance.SetGoldAndDiamondAndFriend();
		UIManager.Instance.popUI(1,true);
		UIManager.waiting.hide();
		K0Util.instance.checkMessageExtension(responseMessage);
	}
}
