/*
 * Shows a detail popup for one equipment chip item and acts on it. Start takes a dictionary from
 * transData with "spec" and "reason" entries and passes the spec to Detail. Detail fills the icon,
 * name, count, price and description from a fresh spec lookup and the shared chip list. The reason
 * then picks which of the buy/get/slot/sure buttons appear. In "buy" mode Detail reads the
 * selected shop item and shop type from application variables, shows that shop's quantity, and
 * disables the buy button when the matching player resource is below the price. shopBuy sends one
 * of two game events depending on the player's currency.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using FennoDex;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;



public class UIEquipChipDetailController : UIController {

	public UISprite gemIcon;
	public UILabel gemName;
    public UILabel gemNum;
    public UILabel gemPrice;
    public UILabel gemDetailInfo;
	public IEquip gemSpec{ get; set; }
	public DChip gemData{ get; set; }
	public GameObject buy;
	public GameObject get;
	public GameObject slot;
	public GameObject sure;
    /// <summary>
    /// Start overwrites this with transData. transData must be a dictionary holding "spec" and
    /// "reason", because Detail reads both keys.
    /// </summary>
    public Dictionary<string,object> temp = new Dictionary<string, object>();

    private void Start()
    {
        initBackground();

        // The as-cast yields null when transData is not this dictionary type, and the index on the
        // next line then throws.
        temp = transData as Dictionary<string, object>;
        gemSpec = temp["spec"] as IEquip;

        // Detail reads temp["reason"], so temp has to be assigned before this call.
        Detail(gemSpec);
    }

    public void close()
    {
        // confirm makes the same call, so both buttons dismiss the view the same way.
        UIManager.Instance.popUI(1, true);
    }

    public void Detail(IEquip gemSpec)
    {
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        // The spec is looked up again by Id. The passed spec supplies only the id, and every
        // displayed field comes from this lookup.
        IEquip gemSpecNew = FennoDexApplication.getSpecItem<IEquip>(gemSpec.Id);
        List<DChip> EquipChipList = FennoDexApplication.Instance.Variables["EquipChipList"] as List<DChip>;

        // Linear scan that keeps the first chip whose RefId matches. With no match, gemData keeps
        // whatever value it already had, which is null on a new controller.
        foreach (DChip t in EquipChipList)
        {
            if (t.RefId == gemSpec.Id)
            {
                gemData = t;
                break;
            }
        }

        gemIcon.spriteName = gemSpecNew.Icon;
        gemName.text = JsonUtil.getString("ui.gem.name." + gemSpecNew.Id);
		// When the player owns none of this chip, the count shows 1.
		if (gemData == null) {
			gemNum.text = "1";
		} else {
			gemNum.text = gemData.ChipNum.ToString ();
		}
        // Only the first price entry is shown, so EquipPrice needs at least one element.
        gemPrice.text = gemSpecNew.EquipPrice[0].ToString();
        gemDetailInfo.text = JsonUtil.getString("ui.gem.description." + gemSpecNew.Id);

        // Any reason other than "choose" or "buy" falls to the last branch. A missing or
        // non-string reason is null, and Equals then throws.
        string reason = temp["reason"] as string;
        if(reason.Equals("choose"))
        {
            // This is an unboxing cast, so the variable must hold a boxed int. It replaces the
            // count set above.
            int selectShopItemNum = (int)FennoDexApplication.Instance.Variables["selectShopItemNum"];
            gemNum.text = selectShopItemNum.ToString();
            buy.SetActive(false);
            get.SetActive(false);
            slot.SetActive(false);
            sure.SetActive(true);
        }
        else if (reason.Equals("buy"))
        {
            DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
            string selectShopItem = FennoDexApplication.Instance.Variables["selectShopItem"] as string;
            string shopType = FennoDexApplication.Instance.Variables["shopType"] as string;

            // Each shop type reads its own spec table and resource field. An unknown type leaves
            // the count and button state as they were, but the buy layout is still shown below.
            if (shopType.Equals("normal"))
            {
                IShop specShop = FennoDexApplication.getSpecItem<IShop>(selectShopItem);
                gemNum.text = specShop.PropNum.ToString();

                // This only ever disables the button and never re-enables it. The button stays
                // visible but cannot be clicked.
                if (playerProfile.CurRes[0] < specShop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("pvp"))
            {
                IPvpShop specShop = FennoDexApplication.getSpecItem<IPvpShop>(selectShopItem);
                gemNum.text = specShop.PropNum.ToString();
                // The pvp price is multiplied by the VIP discount factor and floored. For example,
                // DrawPrice 100 with factor 0.5 gives 50, so PvpRes 49 disables the button.
                if (playerProfile.PvpRes < Mathf.FloorToInt(specShop.DrawPrice * VipPrivilegeManager.instance.getVipGoldShopDiscount()))
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("guild"))
            {
                IGuildShop specShop = FennoDexApplication.getSpecItem<IGuildShop>(selectShopItem);
                gemNum.text = specShop.PropNum.ToString();
                if (playerProfile.GuildRes < specShop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("kingdom"))
            {
                IKingdomShop specShop = FennoDexApplication.getSpecItem<IKingdomShop>(selectShopItem);
                gemNum.text = specShop.PropNum.ToString();
                if (playerProfile.KingdomRes < specShop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("activity"))
            {
                IActivityShop specShop = FennoDexApplication.getSpecItem<IActivityShop>(selectShopItem);
                gemNum.text = specShop.PropNum.ToString();
                // Activity shop prices compare against CurRes[1], while the normal shop uses
                // CurRes[0].
                if (playerProfile.CurRes[1] < specShop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (shopType.Equals("heroSoul"))
            {
                IHeroSoulShop specShop = FennoDexApplication.getSpecItem<IHeroSoulShop>(selectShopItem);
                gemNum.text = specShop.PropNum.ToString();
                if (playerProfile.HeroRes < specShop.DrawPrice)
                {
                    buy.GetComponent<UIButton>().isEnabled = false;
                }
            }

            // The buy layout is shown whether or not the button was disabled above.
            buy.SetActive(true);
            get.SetActive(false);
            slot.SetActive(false);
            sure.SetActive(false);

        }
        else
        {
            // The default mode shows get and slot and hides buy and sure.
            buy.SetActive(false);
            get.SetActive(true);
            slot.SetActive(true);
            sure.SetActive(false);
        }
    }

	public void shopBuy(){
        DCity playerInfoLocal = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        DPlayerProfile DPlayerProfileLocal = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        // Affordability is CurRes[1] minus the first EquipPrice entry of the spec given to Detail.
        // For example, 100 − 100 = 0 still counts as affordable.
        if (DPlayerProfileLocal.CurRes[1] - gemSpec.EquipPrice[0] >= 0)
        {
            GameEvent buyEvent = LuaUtil.createGameEvent("Game.BuyEquip");
            // The server-side purchase is keyed by the spec Id passed as awardId.
            buyEvent.Param.Add("awardId", gemSpec.Id);
            EventManager.Instance.pushEvent(buyEvent, this.gameObject);
        }
        else
        {
            // When short of currency, this event is sent through pushEventAndExcute instead of
            // pushEvent.
            GameEvent buyEvent = LuaUtil.createGameEvent("Game.BuyField");
            EventManager.Instance.pushEventAndExcute(buyEvent, this.gameObject);
        }
    }

	public void confirm(){
        UIManager.Instance.popUI(1, true);
	}
}
