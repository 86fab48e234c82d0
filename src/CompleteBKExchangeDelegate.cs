/*
 * Exchanges a black diamond shop entry on the server and applies the returned award. onClick takes
 * the entry from the UIBlackDiamondItemController on uiRoot, posts an EXCHANGE_BLACK_DIAMOND
 * request with the entry's Id as AwardId, and shows the waiting indicator. The handler stores each
 * non-null part of the award, refreshes resources and the shop's button state, hides the indicator
 * and shows the exchange success message.
 */
using com.model.thrift.game;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Event;
using UnityEngine;

public class CompleteBKExchangeDelegate : UIDelegate
{
    public GameObject uiRoot;
    private UIBlackDiamondItemController blackDiamondItemCtl;
    /// <summary>
    /// Shop entry captured at click time; only its Id is sent.
    /// </summary>
    private IBlackDiamondShop shopInfo;

    public void onClick(GameObject obj)
    {
        blackDiamondItemCtl = uiRoot.GetComponent<UIBlackDiamondItemController>();
        shopInfo = blackDiamondItemCtl.blackDiamondInfo;
        HttpRequest req = HttpRequest.createInstance(typeof(MShopOperation));
        req.HandleMessage = handleHttpMessage;
        MShopOperation shopMessage = req.RequestData as MShopOperation;
        shopMessage.OpType = MShopOperationConstants.EXCHANGE_BLACK_DIAMOND;
        shopMessage.AwardId = shopInfo.Id;
        HttpTransport.Instance.post(req);

        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        // The controller is fetched from uiRoot again before its blackDiamondCtrl is used below.
        blackDiamondItemCtl = uiRoot.GetComponent<UIBlackDiamondItemController>();
        MShopOperation shopMessage = MessageUtil.getResponseData(req) as MShopOperation;
        // Each award part is checked for null separately, so a reply that carries only some lists
        // updates only those. With no award at all nothing is stored, but the UI is still
        // refreshed and success is still shown.
        if (shopMessage.Award != null)
        {
            if (shopMessage.Award.PlayerProfile != null)
            {
                K0Util.instance.updatePlayerData(shopMessage.Award.PlayerProfile);
            }
            if (shopMessage.Award.EquipChipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipChipList", shopMessage.Award.EquipChipList);
            }
            if (shopMessage.Award.EquipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipList", shopMessage.Award.EquipList);
            }
            if (shopMessage.Award.GemList != null)
            {
                K0Util.instance.updatePlayerDataList("GemList", shopMessage.Award.GemList);
            }
            if (shopMessage.Award.MedicaList != null)
            {
                K0Util.instance.updatePlayerDataList("MedicaList", shopMessage.Award.MedicaList);
            }

            if (shopMessage.Award.PropList != null)
            {
                K0Util.instance.updatePlayerDataList("PropList", shopMessage.Award.PropList);
            }
            if (shopMessage.Award.HeroChipList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroChipList", shopMessage.Award.HeroChipList);
            }
            if (shopMessage.Award.BagHeroList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroBagList", shopMessage.Award.BagHeroList);
            }
            if (shopMessage.Award.BagProfile != null)
            {
                K0Util.instance.updatePlayerData(shopMessage.Award.BagProfile);
            }
            
        }
        UIMainController.Instance.updateRes();
        blackDiamondItemCtl.blackDiamondCtrl.refreshButtonState();
        UIManager.waiting.hide();
        // The success text key is shown through the error dialog popup, whatever the award
        // contained.
        UIManager.Instance.popErrorDlg("ui.shop.ExchangeSuccess");
    }
}
