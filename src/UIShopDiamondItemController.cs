/*
 * Shows one diamond-shop offer. InitItem reads an offer key that may carry a quantity, looks up
 * the offer spec, and fills the icon, amount, bonus and price labels, scaling amounts and price by
 * the quantity. showDobuleIcon uses the player's purchase records and a threshold from world data
 * to decide whether the bonus label and the double marker show. Awake must run before InitItem
 * because it fills the quantity-to-sprite table, and vipData must be set before showDobuleIcon
 * reads it.
 */
using System;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.@global;
using UnityEngine;


public class UIShopDiamondItemController : UIItemController
{
    public UISprite diamondIcon;
    public UILabel diamondInfo;
    public UILabel extraInfo;
    public UILabel price;
    public UILabel dayFormMonth;
    public GameObject doubleSprite;

    public UISprite multipleSprite;

    private JsonData strData;
    private DVip vipData;

    /// <summary>
    /// Maps a purchase quantity to a sprite name. Only 2, 5 and 10 have entries, so other
    /// quantities get no sprite name.
    /// </summary>
    private Dictionary<int, string> multipleSpriteDic = new Dictionary<int, string>();
    public UIVipController uiRootCtrl
    {
        get;
        set;
    }

    public float productPrice
    {
        get;
        set;
    }

    public string productPriceUnit
    {
        get;
        set;
    }

    public int productCount
    {
        get;
        private set;
    }

    public IDiamondShop diamondItemInfo
    {
        get;
        set;
    }

    private void Awake()
    {
        multipleSpriteDic.Add(2, "beishu1");
        multipleSpriteDic.Add(5, "beishu2");
        multipleSpriteDic.Add(10, "beishu3");
    }

    public override void InitItem(object param)
    {
        // A null param keeps the previous offer and quantity, so the labels are rebuilt from the
        // last item shown.
        if (param != null)
        {

            string shopItemId = (string)param;
            productCount = 1;
            // A key such as "d01X2" splits into id "d01" and quantity 2. int.Parse throws if the
            // text after X is not a number.
            if (shopItemId.Contains("X"))
            {
                var strs = shopItemId.Split(new char[] { 'X' });
                shopItemId = strs[0];
                productCount = int.Parse(strs[1]);
            }
            diamondItemInfo = FennoDexApplication.getSpecItem<IDiamondShop>(shopItemId);
        }
        multipleSprite.gameObject.SetActive(false);
        if (productCount > 1 && multipleSpriteDic.ContainsKey(productCount))
        {
            multipleSprite.gameObject.SetActive(false);
            multipleSprite.spriteName = multipleSpriteDic[productCount];
        }
        // 数据引用
        strData = FennoDexApplication.Instance.Config["string"] as JsonData;
        vipData = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        // 二倍图片显示
        showDobuleIcon();

        // 配置信息
        diamondIcon.spriteName = diamondItemInfo.Icon;
        // Sizes the widget to the atlas size of the new icon, so icons of different sizes are not
        // stretched.
        diamondIcon.SetDimensions(diamondIcon.GetAtlasSprite().width, diamondIcon.GetAtlasSprite().height);

        if (diamondItemInfo.Type == (int)DiamondType.MonthCard)
        {
            dayFormMonth.transform.parent.gameObject.SetActive(true);
            dayFormMonth.text = JsonUtil.getString("ui.shop.diamond.name.extra-3", vipData.VipMonthCardDays);
        }
        else
        {
            dayFormMonth.transform.parent.gameObject.SetActive(false);
        }

        string val = "ui.shop.diamond.name." + diamondItemInfo.Id;
        // Amounts scale with quantity: an offer of 60 diamonds with quantity 2 shows 120.
        diamondInfo.text = JsonUtil.getString(val, diamondItemInfo.Diamond * productCount);

        val = "ui.shop.diamond.name.extra-" + diamondItemInfo.Type;
        extraInfo.text = JsonUtil.getString(val, diamondItemInfo.ExtraDiamond * productCount);


        // Price is stored in hundredths: a Price of 600 with quantity 2 gives 1200 / 100.0 = 12.
        productPrice = diamondItemInfo.Price * productCount / 100.0f;
        productPriceUnit = diamondItemInfo.CurrencySymbol;
        // Locals are needed because properties cannot be passed by ref. When the call supplies
        // store data it overwrites the configured price and symbol; otherwise the copies keep the
        // values above.
        string productPriceUnit2 = productPriceUnit;
        float productPrice2 = productPrice;

        var getFromnetwork = BuyDiamondDelegate.getNetProductInfo(diamondItemInfo.Id, productCount, ref productPriceUnit2, ref productPrice2);

        productPrice = productPrice2;
        productPriceUnit = productPriceUnit2;

        if (getFromnetwork)
        {
            price.text = productPriceUnit + productPrice;
        }
        else
        {
            price.text = productPriceUnit + productPrice;
        }

    }

    private void showDobuleIcon()
    {
        // Purchase records use the same id-with-suffix form that InitItem parsed, e.g. "d01X2", or
        // the bare id when the quantity is 1.
        string shopItemId = diamondItemInfo.Id;
        if (productCount > 1)
        {
            shopItemId = shopItemId + "X" + productCount;
        }

        // Offers with a positive Type always show their bonus text and never the double marker,
        // whatever the purchase history.
        if (diamondItemInfo.Type > 0)
        {
            // 显示效果
            extraInfo.gameObject.SetActive(true);
            doubleSprite.SetActive(false);
            return;
        }

        // 如果已经购买过
        DWorld worldData = FennoDexApplication.Instance.Variables["world"] as DWorld;
        int requireCount = 0;
        int buyCount = 1;
        // The purchase threshold is the second ControlUI entry. It defaults to 1 when the list is
        // missing or has fewer than two entries.
        if (worldData.ControlUI != null && worldData.ControlUI.Count >= 2)
        {
            buyCount = worldData.ControlUI[1];
        }

        if (vipData.PurchasedProductsMark != null && vipData.PurchasedProductsMark.ContainsKey(shopItemId))
        {
            if (vipData.PurchasedProductsMark[shopItemId] >= 1)
            {
                requireCount = vipData.PurchasedProductsMark[shopItemId];
            }
            else
            {
                requireCount = 0;
            }
        }
        else
        {
            requireCount = 0;
        }
        // An item listed in PurchasedProducts without a positive mark counts as bought once.
        if (requireCount == 0)
        {
            if (vipData.PurchasedProducts != null && vipData.PurchasedProducts.Contains(shopItemId))
            {
                requireCount = 1;
            }
            else
            {
                requireCount = 0;
            }
        }

        // With the default threshold of 1, one recorded purchase hides both the bonus label and
        // the double marker, and zero purchases shows both.
        if (requireCount >= buyCount)
        {
            extraInfo.gameObject.SetActive(false);
            doubleSprite.SetActive(false);
        }
        else
        {
            // 显示效果
            extraInfo.gameObject.SetActive(true);
            doubleSprite.SetActive(true);
        }
    }
}
