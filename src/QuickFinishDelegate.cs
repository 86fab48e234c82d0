/*
 * Requests a quick cook for the stove chosen in the controller. The reply's profile and stove data
 * are applied to the food view, and then the screen is closed.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.UI;
using UnityEngine;
using FennoDex.Application;
using com.model.thrift.game;
using System;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Network.Http.Request;

public class QuickFinishDelegate : UIDelegate
{
    public UIFoodQuickFinishController ctrl;
    /// <summary>
    /// Count passed to popUI once the response has been handled.
    /// </summary>
    int popUINumber = 1;

    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MFoodCityOperation));
        request.HandleMessage = handleHttpMessage1;
        MFoodCityOperation message = request.RequestData as MFoodCityOperation;
        message.OpType = MFoodCityOperationConstants.KITCHEN_QUICK_COOK;
        // The same stoveNum is reused in the response handler to tell updateStoveData which stove
        // to refresh.
        message.Index = ctrl.stoveNum;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();

    }

    private void handleHttpMessage1(IRequest req)
    {
        MFoodCityOperation msg = MessageUtil.getResponseData(req) as MFoodCityOperation;

        K0Util.instance.updatePlayerData(msg.PlayerProfile);
        ctrl.foodCtrl.updateStoveData(msg.ResFoodStove, ctrl.stoveNum);

        K0Util.instance.checkMessageExtension(msg);
        UIManager.Instance.popUI(popUINumber, false);
        UIManager.waiting.hide();
    }
}
