/*
 * Cancels cooking on one kitchen stove. The click posts KITCHEN_CANCLE_COOK with the stove index
 * taken from the quick-finish popup. The reply merges the returned hero and updates that stove on
 * the food controller. It then closes popUINumber UI layers.
 */
using System;
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class FoodGiveUpDelegate : UIDelegate
{
    public UIFoodQuickFinishController ctrl;

    /// <summary>
    /// Number of layers closed after the reply; 1 closes just the quick-finish popup.
    /// </summary>
    private int popUINumber = 1;
    //放弃烹饪
    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MFoodCityOperation));
        request.HandleMessage = this.handleHttpMessage1;
        MFoodCityOperation msg = request.RequestData as MFoodCityOperation;
        msg.OpType = MFoodCityOperationConstants.KITCHEN_CANCLE_COOK;
        msg.Index = ctrl.stoveNum;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void handleHttpMessage1(IRequest req)
    {
        MFoodCityOperation msg = MessageUtil.getResponseData(req) as MFoodCityOperation;
        K0Util.instance.updatePlayerData("HeroList", msg.ResHero);
        // Stove is updated using the index from the popup, the same value that was sent in the
        // request.
        ctrl.foodCtrl.updateStoveData(msg.ResFoodStove, ctrl.stoveNum);
        K0Util.instance.checkMessageExtension(msg);
        UIManager.Instance.popUI(this.popUINumber, false);
        UIManager.waiting.hide();
    }
}
