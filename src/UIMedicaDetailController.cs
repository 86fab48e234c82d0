/*
 * Shows the detail panel for one medica item and offers a buy, slot or confirm action depending on
 * why it was opened. Start reads the spec and the opening reason from transData, and Detail fills
 * the labels from the spec, the player's owned medica list and the shop variables. The shop branch
 * picks the shop table and currency by shopType and greys out the buy button when the player's
 * balance is below the price. slotMedica posts a bag operation, and handleMessage writes the
 * result back into the player's medica list before closing the panel.
 */
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using System;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game;
using com.model.bean.game.spec;

public class UIMedicaDetailController : UIController
{
    public UISprite medicaIcon;
    public UILabel medicaName;
    public UILabel medicaNum;
    public UILabel medicaPrice;
    public UILabel medicaDetailInfo;

    public GameObject buy;
    public GameObject use;
    public GameObject slot;
    public GameObject sure;

    /// <summary>
    /// Holds the transData dictionary from Start; Detail reads its "spec" and "reason" entries.
    /// </summary>
    public Dictionary<string, object> temp = new Dictionary<string, object>();
    /// <summary>
    /// The player's owned medica whose RefId matches the spec; null when the player owns none.
    /// </summary>
    public DMedica medicaData { get; set; }
    public IMedica medicaSpec { get; set; }

    void Start()
    {
        initBackground();
        // transData must be a dictionary holding an IMedica under "spec" and a string under
        // "reason"; Detail reads both.
        temp = transData as Dictionary<string, object>;
        medicaSpec = temp["spec"] as IMedica;
        Detail(medicaSpec);
    }

    public void Detail(IMedica medicaSpec)
    {
        JsonData strings = FennoDexApplication.Instance.Config["string"] as JsonData;
        List<DMedica> medica = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;

        // Linear search of the owned list, stopping at the first entry with this spec's Id.
        foreach (DMedica data in medica)
        {
            if (data.RefId == medicaSpec.Id)
            {
                medicaData = data;
                break;
            }
        }

        medicaIcon.spriteName = medicaSpec.Icon;
        medicaName.text = JsonUtil.getString("ui.medica.name." + medicaSpec.Id);
        // With no owned copy the count falls back to "1"; the choose and buy branches below
        // overwrite it anyway.
        if (medicaData != null)
        {
            medicaNum.text = medicaData.MedicaNum.ToString();
        }
        else
        {
            medicaNum.text = "1";
        }
        medicaPrice.text = medicaSpec.SalePrice[0].ToString();
        medicaDetailInfo.text = JsonUtil.getString("ui.medica.description." + medicaSpec.Id);
        // Only "choose" and "buy" change which buttons are shown; any other reason leaves the
        // prefab's default button states.
        string reason = temp["reason"] as string;
        if (reason.Equals("choose"))
        {
            // In choose mode the count comes from the selected shop item, and only the sure button
            // stays visible.
            int num = (int)FennoDexApplication.Instance.Variables["selectShopItemNum"];
            medicaNum.text = num.ToString();
            buy.SetActive(false);
            use.SetActive(false);
            slot.SetActive(false);
            sure.SetActive(true);
        }
        else if (reason.Equals("buy"))
        {
            DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
            string shopItemId = FennoDexApplication.Instance.Variables["selectShopItem"] as string;
            string shopType = FennoDexApplication.Instance.Variables["shopType"] as string;
            // Each shopType reads its own spec table and compares DrawPrice with a different
            // balance on the profile. An unmatched type leaves the count and the button untouched,
            // but the buy button is still shown.
            if (shopType.Equals("normal"))
            {
                IShop shop = FennoDexApplication.getSpecItem<IShop>(shopItemId);
                medicaNum.text = shop.PropNum.ToString();
                // Only the normal shop applies a discount: DrawPrice times the VIP gold-shop
                // factor, floored, e.g. 100 × 0.8 = 80, compared against CurRes[0].
                if (profile.CurRes[0] < Mathf.FloorToInt(shop.DrawPrice*VipPrivilegeManager.instance.getVipGoldShopDiscount()))
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("pvp"))
            {
                IPvpShop shop = FennoDexApplication.getSpecItem<IPvpShop>(shopItemId);
                medicaNum.text = shop.PropNum.ToString();
                if (profile.PvpRes < shop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("guild"))
            {
                IGuildShop shop = FennoDexApplication.getSpecItem<IGuildShop>(shopItemId);
                medicaNum.text = shop.PropNum.ToString();
                if (profile.GuildRes < shop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("kingdom"))
            {
                IKingdomShop shop = FennoDexApplication.getSpecItem<IKingdomShop>(shopItemId);
                medicaNum.text = shop.PropNum.ToString();
                if (profile.KingdomRes < shop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("activity"))
            {
                IActivityShop shop = FennoDexApplication.getSpecItem<IActivityShop>(shopItemId);
                medicaNum.text = shop.PropNum.ToString();
                // The activity shop is paid from the second entry of CurRes, the normal shop from
                // the first.
                if (profile.CurRes[1] < shop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("heroSoul"))
            {
                IHeroSoulShop shop = FennoDexApplication.getSpecItem<IHeroSoulShop>(shopItemId);
                medicaNum.text = shop.PropNum.ToString();
                if (profile.HeroRes < shop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            buy.SetActive(true);
            use.SetActive(false);
            slot.SetActive(false);
            sure.SetActive(false);
        }
    }

    public void shopBuy()
    {
        DCity currentCity = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        // The purchase itself is left to the event handler; the award id sent is the medica spec
        // id, not the shop item id.
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.BuyEquip");
        gameEvent.Param.Add("awardId", medicaSpec.Id);
        EventManager.Instance.pushEvent(gameEvent, this.gameObject);
    }

    public void confirm()
    {
        UIManager.Instance.popUI(1, true);
    } 

    //查看状态的时候装备
    public void slotMedica()
    {
        // Needs an owned copy, because medicaData supplies both the RefId and the instance id that
        // is slotted.
        DBag userbag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        HttpRequest request = HttpRequest.createInstance(typeof(MBagOperation));
        request.HandleMessage = handleMessage;
        MBagOperation requestData = request.RequestData as MBagOperation;
        requestData.OpType = MBagOperationConstants.SLOT;
        requestData.BagId = userbag.Id_I;
        requestData.BagRefId = medicaData.RefId;
        requestData.SlotAwardId = medicaData.Id_I;
        FennoDex.Network.Http.HttpTransport.Instance.post(request);
        // The waiting overlay stays up until handleMessage hides it after the response.
        UIManager.waiting.show();
    }

    private void handleMessage(IRequest req)
    {

        MBagOperation responseData = MessageUtil.getResponseData(req) as MBagOperation;

        // A returned medica replaces the local entry, e.g. with a reduced count; a null response
        // means the local entry is removed instead.
        DMedica medica = responseData.Medica;
        if (medica != null)
        {
            K0Util.instance.updatePlayerData("MedicaList", medica);
        }
        else
        {
            K0Util.instance.removePlayerData("MedicaList", medicaData);
        }
        UIManager.Instance.popUI(1, true);
        // Runs after the panel is closed, so any extra data in the response is applied once the
        // detail view is gone.
        K0Util.instance.checkMessageExtension(responseData);
        UIManager.waiting.hide();
    }
}
