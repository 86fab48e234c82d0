/*
 * Starts a diamond purchase through the native payment SDK in two steps. onClick stops with an
 * error if the channel config has PayFlag 0. Otherwise it caches the VIP data, the string config
 * and the product from uiRootCtrl, and calls RequestOrderID. RequestOrderID builds the payInfo map
 * and posts an MVipOperation GET_ORDERID request. confirmBuyDiamond then writes the returned order
 * id into that same payInfo, passes it to NativeCaller.sdkPay with the channel's pay plugin id,
 * and records a charge request for statistics. The static getNetProductInfo reads the shared
 * ProductInfo map to give a product's price unit and total price.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.UI;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.thrift.global;
using com.model.bean.game.spec;
using TELROLIX.Native;

public class BuyDiamondDelegate : UIDelegate
{
    public UIShopDiamondItemController uiRootCtrl;
    IDiamondShop diamondItemInfo;
    DVip vipData;
    JsonData str;
    DChannelConfig channelInfo;
    Dictionary<String, String> payInfo;
    /// <summary>
    /// Maps a product id to a value of the form unit_price; it is static and stays null until
    /// something assigns it, and while null getNetProductInfo returns false.
    /// </summary>
    public static Dictionary<String, String> ProductInfo = null;
    public void onClick(GameObject obj)
    {
        String channelId = String.Empty;
        if (FennoDexApplication.Instance.Variables.ContainsKey("ChannelId"))
        {
            channelId = (String)FennoDexApplication.Instance.Variables["ChannelId"];
        }

        if (FennoDexApplication.Instance.Variables.ContainsKey("ChannelConfig"))
        {
            channelInfo = FennoDexApplication.Instance.Variables["ChannelConfig"] as DChannelConfig;
            // A missing or null ChannelConfig lets the purchase continue; only a loaded config
            // with PayFlag 0 blocks it.
            if (channelInfo != null && channelInfo.PayFlag == 0)
            {
                UIManager.Instance.popErrorDlg("ui.confirm.error.charge function is not open");
                return;
            }
        }

        vipData = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
        diamondItemInfo = uiRootCtrl.diamondItemInfo;

        String tmpEnableChannel = PlayerPrefs.GetString("EnableChannelSDK", "false");
        Boolean isEnableChannel = Boolean.Parse(tmpEnableChannel);

        Debug.LogWarning("request order id");
        RequestOrderID();
    }

    private void RequestOrderID()
    {
        // A product of Type 2 is refused while the VIP data still has VipMonthCardDays other than
        // 0.
        if (uiRootCtrl.diamondItemInfo.Type == 2 && vipData.VipMonthCardDays != 0)
        {
            UIManager.Instance.popErrorDlg("ui.shop.diamond.nextcard");
            return;
        }

        DPlayerProfile profileData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        String serverId = (String)FennoDexApplication.Instance.Variables["WorldId"];

        JsonData jData = FennoDexApplication.Instance.Config["string"] as JsonData;
        int productCount = uiRootCtrl.productCount;
        String productName = JsonUtil.getString("ui.shop.diamond.name." + diamondItemInfo.Id, diamondItemInfo.Diamond);
        // A count above 1 appends X and the count, e.g. a count of 3 turns the name into the
        // localized name followed by X3; a count of 1 keeps the plain name.
        if (uiRootCtrl.productCount > 1)
        {
            productName = productName + "X" + productCount;
        }
        String coinName = JsonUtil.getString("ui.item.name.diamond");

        int productPrice = (int)uiRootCtrl.productPrice;
        payInfo = new Dictionary<String, String>();
        payInfo.Add("AccountId", (String)FennoDexApplication.Instance.Variables["AccountId"]);
        payInfo.Add("Channel_Id", (String)FennoDexApplication.Instance.Variables["ChannelId"]);
        payInfo.Add("Product_Id", diamondItemInfo.Id);
        payInfo.Add("Product_Name", productName);
        // Price is divided by 100 before being sent, e.g. 600 becomes 6.
        payInfo.Add("Product_Price", (diamondItemInfo.Price / 100).ToString());
        payInfo.Add("Product_Count", productCount.ToString());
        payInfo.Add("Coin_Name", coinName);
        payInfo.Add("Coin_Rate", "10");
        payInfo.Add("Role_Id", profileData.Id_I);
        payInfo.Add("Role_Name", profileData.NickName_K);
        payInfo.Add("Role_Grade", profileData.Level_K.ToString());
        payInfo.Add("Role_Balance", diamondItemInfo.Diamond.ToString());
        payInfo.Add("Server_Id", serverId);
        payInfo.Add("Server_Name", serverId);
        // A fresh GUID goes into EXT on every request, so two clicks on the same product send
        // different EXT values.
        string ext = Guid.NewGuid().ToString();
        payInfo.Add("EXT", ext);
        payInfo.Add("currencyType", diamondItemInfo.CurrencySymbol);
        // These keys are sent empty; orderId is filled in by confirmBuyDiamond once the server
        // replies.
        payInfo.Add("payType", string.Empty);
        payInfo.Add("orderId", string.Empty);
        payInfo.Add("transactionReceipt", string.Empty);
        payInfo.Add("signedData", string.Empty);
        payInfo.Add("signature", string.Empty);

        HttpRequest request = HttpRequest.createInstance(typeof(MVipOperation));
        request.HandleMessage = confirmBuyDiamond;
        MVipOperation message = request.RequestData as MVipOperation;
        message.OpType = MVipOperationConstants.GET_ORDERID;
        // payInfo is kept in a field so the response handler can add the order id to this same map
        // before paying.
        message.OrderData = payInfo;

        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void confirmBuyDiamond(IRequest req)
    {
        MVipOperation res = MessageUtil.getResponseData(req) as MVipOperation;

        String prevSceneName = FennoDexApplication.Instance.Variables["current_scene"] as String;
        payInfo["orderId"] = res.OrderId;
        String tmpChannelPayPluginId = String.Empty;
        if (channelInfo != null)
        {
            tmpChannelPayPluginId = channelInfo.PayPluginId;
        }
        // An empty plugin id is passed when no channel config was loaded.
        NativeCaller.sdkPay(payInfo, tmpChannelPayPluginId);

        /*
        * 数据统计埋点
        * 充值请求
        * 订单id，商品id，商品价格，商品价格单位，游戏币数量
        */
        string productId = diamondItemInfo.Id;
        // Statistics use uiRootCtrl.productPrice as a float, whereas payInfo carries Price divided
        // by 100.
        float productPrice = uiRootCtrl.productPrice;
        string productPriceUnit = uiRootCtrl.productPriceUnit;
        int gameMoneyCount = diamondItemInfo.Diamond;
        GameDataStatistics.onChargeRequest(payInfo["orderId"], productId, productPrice, productPriceUnit, gameMoneyCount, payInfo["Channel_Id"]);

        K0Util.instance.checkMessageExtension(res);
    }

    /// <summary>
    /// Returns true only when the id is present and its value splits on '_' into exactly two parts.
    /// For example, USD_0.99 with count 3 sets the unit to USD and the price to about 2.97. On
    /// false, both ref arguments keep their incoming values.
    /// </summary>
    public static Boolean getNetProductInfo(String productId, int productCount, ref String productPriceUnit, ref float productPrice)
    {
        Boolean ret = false;
        if (ProductInfo != null)
        {
            Dictionary<String, String> tmpMap = ProductInfo;
            if (tmpMap != null && tmpMap.ContainsKey(productId))
            {
                String value = tmpMap[productId];
                String[] values = value.Split('_');
                if (values.Length == 2)
                {
                    ret = true;
                    productPriceUnit = values[0];
                    productPrice = float.Parse(values[1]) * productCount;
                }
            }
            else
            {
                Debug.LogError("not contain productid:" + productId);
            }

        }
        else
        {
            Debug.LogError("not contain productData");
        }

        return ret;
    }
}
