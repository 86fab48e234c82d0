/*
 * Drives a tabbed shop screen in which one controller fills a shared grid of item slots for
 * whichever of seven shops is current: normal, pvp, guild, guildDiamond, activity, kingdom or
 * heroSoul. init picks the guild or non-guild panel from the current scene, and the tab from a
 * string prefix; OnEnable and refreshShop rebuild a shop by its exact key. Each init...ShopList
 * method sets the type property, then calls refresh to reload the player, city and shop data from
 * the application's Variables. It then fills price labels, button states and slots from that
 * shop's id list. The type property and the fefresh flag together decide whether a builder runs or
 * returns early.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;
using com.model.bean.game.spec;
using FennoDex.Util;
using com.model.thrift.game;
using LitJson;

public class UIShopController : UIController
{
    public GameObject shopIcon;
    public GameObject mask;
    public GameObject freeTimes;
    public GameObject refreshGameobj;
    public string type
    {
        get;
        set;
    }
    public bool fefresh
    {
        get;
        set;
    }
    /// <summary>
    /// Two panels chosen by init. Index 0 is shown outside "GuildScene" and index 1 inside it; the
    /// other is always deactivated.
    /// </summary>
    public GameObject[] shopSceneGameObj;
    public UnityEngine.Object UIShopEquipIcon;
    /// <summary>
    /// Parent of the slot holders. Each holder is a child named "1", "2", … and is looked up by
    /// FindChild with the 1-based slot number.
    /// </summary>
    public Transform itemTrans;
    public UILabel cornNum;
    public UILabel freeTimesLabel;
    public UISprite cornS;
    /// <summary>
    /// Tab toggles indexed by shop. init uses 0 Home, 1 Pvp, 2 Guild, 3 King, 4 Rebirth, 5 heroSoul
    /// and 6 GuildDiamond.
    /// </summary>
    public IEquip[] equipInfo;
    public UILabel diamondPrice;
    public UILabel refreshPrice;
    public UILabel goldPrice;
    public UILabel weekDate;
    public UISprite chooseS;
    public UIButton summonDiamondButton;
    public UIButton summonGoldButton;
    public UIButton refreshButton;
    /// <summary>
    /// city, profile and shop are reloaded from FennoDexApplication.Instance.Variables on every
    /// refresh call. They are null until the first builder has run refresh.
    /// </summary>
    private DCity city;
    private JsonData str;
    private DPlayerProfile profile;
    private DShop shop;
    /// <summary>
    /// Each builder clears this whenever it fills at least one slot, and checks it after its loop
    /// to disable summoning.
    /// </summary>
    private bool isEmpty;
    private string curScene;
    public UIToggle[] toggle;
    private void Start()
    {
        initBackground();
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
    }
    /// <summary>
    /// The param must be a string. The local type shadows the type property, so the prefix checks
    /// below read the caller's value, while the builders read and write the property.
    /// </summary>
    public override void init(object param)
    {
        string type = (string) param;
        curScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // Outside the guild scene the five non-guild shops are each built once in a row. Since
        // each builder sets type to its own key, the next builder in the sequence never takes its
        // early return. After the row, type is "normal" and fefresh is false.
        if (curScene != "GuildScene")
        {
            shopSceneGameObj[0].SetActive(true);
            shopSceneGameObj[1].SetActive(false);
            initPvpShopList();
            initKingdomShopList();
            initActivityShopList();
            initHeroSoulShopList();
            initShopList();
            
            // The prefix then selects the tab. Home's initShopList returns at once, because type
            // is already "normal" and fefresh is false. The other branches rebuild their shop,
            // because type differs from their key.
            if (type.StartsWith("Home"))
            {
                toggle[0].value = true;
                initShopList();
            }else if (type.StartsWith("Pvp"))
            {
                initPvpShopList();
                toggle[1].value = true;
            }
            else if (type.StartsWith("King"))
            {
                initKingdomShopList();
                toggle[3].value = true;
            } 
            else if (type.StartsWith("Rebirth"))
            {
                initActivityShopList();
                toggle[4].value = true;
            }   
            else if (type.StartsWith("heroSoul"))
            {
                initHeroSoulShopList();
                toggle[5].value = true;
            }      
        }
        else
        {
            // In the guild scene only the two guild shops are built, in the guild panel.
            shopSceneGameObj[0].SetActive(false);
            shopSceneGameObj[1].SetActive(true);
            initGuildShopList();
            initGuildDiamondShopList();
            // GuildDiamond is tested before Guild because "GuildDiamond" also starts with "Guild",
            // and would otherwise land on the plain guild tab.
            if (type.StartsWith("GuildDiamond"))
            {
                initGuildDiamondShopList();
                toggle[6].value = true;
            }
            else if (type.StartsWith("Guild"))
            {
                initGuildShopList();
                toggle[2].value = true;
            }
        }
        // Hides the shared waiting indicator once the lists are built, whichever branch ran.
        FennoDex.UI.UIManager.waiting.hide();
    }
    /// <summary>
    /// Publishes this object under "shopUI" so other code can reach the open shop; OnDisable clears
    /// the entry. If type has not been set yet, refreshShop returns without building anything.
    /// </summary>
    private void OnEnable()
    {
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopUI", gameObject);
        refreshShop(type);
    }
    /// <summary>
    /// Forces a rebuild of the shop named by an exact key. Setting fefresh first stops the matching
    /// builder from taking its early return when type already equals that key. An unknown key
    /// leaves fefresh true and builds nothing. A null key changes nothing.
    /// </summary>
    public void refreshShop(string type)
    {
        if (type != null)
        {
            fefresh = true;
            if (type == "normal")
            {
                initShopList();
            }
            if (type == "pvp")
            {
                initPvpShopList();
            }
            if (type == "guild")
            {
                initGuildShopList();
            }
            if (type == "guildDiamond")
            { 
                initGuildDiamondShopList();   
            }
            if (type == "activity")
            {
                initActivityShopList();
            }
            if (type == "kingdom")
            {
                initKingdomShopList();
            }
            if (type == "heroSoul")
            {
                initHeroSoulShopList();
            }
        }
        else {
            return;
        }
    }
    /// <summary>
    /// Builds the normal shop. It returns early only when this shop is already current and no
    /// forced refresh is pending.
    /// </summary>
    public void initShopList()
    {
        if (this.type == "normal" && !fefresh)
        {
            return;
        }
        fefresh = false;
        summonGoldButton.gameObject.SetActive(false);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopType", "normal");
        // The spec item keyed by the shop name supplies the summon prices and the refresh price
        // table read by refresh.
        IShopPrice shopInfo = FennoDexApplication.getSpecItem<IShopPrice>("normal");
        diamondPrice.text = shopInfo.Price[1].ToString();
        goldPrice.text = shopInfo.Price[0].ToString();
        // type must be set before refresh, because refresh and buyState key their counters by
        // type. refresh must also run before profile and shop are read below, since it is what
        // loads them.
        type = "normal";
        refresh(shopInfo);
        // Enabled only when the price at index 1 does not exceed CurRes[1]. A price equal to the
        // balance still allows summoning.
        if (shopInfo.Price[1] > profile.CurRes[1])
        {
            summonDiamondButton.isEnabled = false;
        }
        else
        {
            summonDiamondButton.isEnabled = true;
        }
        if (shopInfo.Price[0] > profile.CurRes[0])
        {
            summonGoldButton.isEnabled = false;
        }
        else
        {
            summonGoldButton.isEnabled = true;
        }
        // Resizes chooseS to the native size of its new sprite in the atlas, so switching shops
        // keeps each currency icon undistorted.
        chooseS.spriteName = "ui-icon-daibi-2";
        UISpriteData sp = chooseS.atlas.GetSprite(chooseS.spriteName);
        chooseS.SetDimensions(sp.width , sp.height);
        cornS.spriteName = "ui-icon-daibi-1";
        IConstant cornMax = FennoDexApplication.getSpecItem<IConstant>("constant-20");
        // Balances above the Value of the "constant-20" spec are shown as the fixed text
        // "999999999" instead of the real number.
        if (profile.CurRes[0] > cornMax.Value)
        {
            cornNum.text = "999999999";
        }
        else
        {
            cornNum.text = profile.CurRes[0].ToString();
        }
        List<string> shopList = shop.GeneralAwardIdList;
        // Slots are numbered from 1 to match the child names, so the list entry for slot i is
        // shopList[i - 1]. The list is assumed to have no more entries than itemTrans has numbered
        // children.
        for (int i = 1; i <= shopList.Count; i++)
        {
            UIShopItemController assetIcon = shopIcon.GetComponent<UIShopItemController>();
            UIShopItemController itemInfoItem = null;
            // An existing slot keeps its first child and only has its contents updated. An empty
            // slot gets a new clone of the shopIcon prefab, which is passed with the holder and
            // the slot number to LuaUtil.initGameObject.
            if (itemTrans.FindChild(i.ToString()).childCount != 0)
            {
                itemInfoItem = itemTrans.FindChild(i.ToString()).GetChild(0).GetComponent<UIShopItemController>();
            }
            else
            {
                GameObject go = Instantiate(shopIcon) as GameObject;
                LuaUtil.initGameObject(go, itemTrans.FindChild(i.ToString()), i);
                itemInfoItem = go.GetComponent<UIShopItemController>();
            }
            // Both the literal text "null" and an id with no IShop spec render as an empty slot.
            // slotOut is shown, and the item view and its child "1" are hidden.
            if (shopList[i - 1].Equals("null"))
            {
                itemInfoItem.slotOut.SetActive(true);
                itemInfoItem.heroAndEquipItem.SetActive(false);
                itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
            }
            else
            {
                IShop item = FennoDexApplication.getSpecItem<IShop>(shopList[i - 1]);
                if (item == null)
                {
                    itemInfoItem.slotOut.SetActive(true);
                    itemInfoItem.heroAndEquipItem.SetActive(false);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
                }
                else
                {
                    itemInfoItem.slotOut.SetActive(false);
                    itemInfoItem.heroAndEquipItem.SetActive(true);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(true);
                    isEmpty = false;
                    itemInfoItem.resIcon.spriteName = "ui-icon-daibi-1";
                    // Only the normal shop scales the price by the VIP gold discount, and it
                    // floors the result. For example, a DrawPrice of 150 with a factor of 0.85
                    // gives 127.5, shown as 127.
                    itemInfoItem.price.text = Mathf.FloorToInt(item.DrawPrice*VipPrivilegeManager.instance.getVipGoldShopDiscount()).ToString();
                    // Everything the slot item needs travels in this dictionary. The keys
                    // itemName, itemNum, shopItemId and shopType are the contract with
                    // UIShopItemController.InitItem.
                    Dictionary<string ,object> itemInfo = new Dictionary<string, object>();
                    itemInfo.Add("itemName", item.PropId);
                    itemInfo.Add("itemNum", item.PropNum);
                    itemInfo.Add("shopItemId", item.Id);
                    itemInfo.Add("shopType",type);
                    itemInfoItem.InitItem(itemInfo); 
                }
            }
        }
        // If no slot was filled, the normal shop enables gold summoning and disables diamond
        // summoning.
        if (isEmpty)
        { 
            summonGoldButton.isEnabled = true;
            summonDiamondButton.isEnabled = false;
        }
    }

    /// <summary>
    /// Same flow as initShopList for the pvp shop. Index 3 of Price is the summon cost, checked
    /// against PvpRes, and prices are shown without a VIP discount.
    /// </summary>
    public void initPvpShopList() {
        if (type == "pvp" && !fefresh)
        {
            return;
        }
        fefresh = false;
        summonGoldButton.gameObject.SetActive(false);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopType", "pvp");
        IShopPrice shopInfo = FennoDexApplication.getSpecItem<IShopPrice>("pvp");
        diamondPrice.text = shopInfo.Price[3].ToString();
        goldPrice.text = shopInfo.Price[0].ToString();
        type = "pvp";
        refresh(shopInfo);
        if (shopInfo.Price[3] > profile.PvpRes)
        {
            summonDiamondButton.isEnabled = false;
        }
        else
        {
            summonDiamondButton.isEnabled = true;
        }
        List<string> shopList = shop.PvpAwardIdList;
        chooseS.spriteName = "ui-icon-daibi-4";
        UISpriteData sp = chooseS.atlas.GetSprite(chooseS.spriteName);
        chooseS.SetDimensions(sp.width, sp.height);
        cornS.spriteName = "ui-icon-daibi-4";
        cornNum.text = profile.PvpRes.ToString();
        for (int i = 1; i <= shopList.Count; i++)
        {
            UIShopItemController assetIcon = shopIcon.GetComponent<UIShopItemController>();
            UIShopItemController itemInfoItem = null;
            if (itemTrans.FindChild(i.ToString()).childCount != 0) 
            {
                itemInfoItem = itemTrans.FindChild(i.ToString()).GetChild(0).GetComponent<UIShopItemController>();
            }
            else
            {
                GameObject go = Instantiate(shopIcon) as GameObject;
                LuaUtil.initGameObject(go, itemTrans.FindChild(i.ToString()), i);
                itemInfoItem = go.GetComponent<UIShopItemController>();
            }
            if (shopList[i - 1].Equals("null"))
            {
                itemInfoItem.slotOut.SetActive(true);
                itemInfoItem.heroAndEquipItem.SetActive(false);
                itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);

            }
            else{
                IPvpShop item = FennoDexApplication.getSpecItem<IPvpShop>(shopList[i - 1]);
                if (item == null)
                {
                    itemInfoItem.slotOut.SetActive(true);
                    itemInfoItem.heroAndEquipItem.SetActive(false);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
                }
                else
                {
                    itemInfoItem.slotOut.SetActive(false);
                    itemInfoItem.heroAndEquipItem.SetActive(true);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(true);
                    isEmpty = false;
                    itemInfoItem.resIcon.spriteName = "ui-icon-daibi-4";
                    itemInfoItem.price.text = item.DrawPrice.ToString();
                    Dictionary<string, object> itemInfo = new Dictionary<string, object>();
                    itemInfo.Add("itemName", item.PropId);
                    itemInfo.Add("itemNum", item.PropNum);
                    itemInfo.Add("shopItemId", item.Id);
                    itemInfo.Add("shopType", type);
                    itemInfoItem.InitItem(itemInfo); 
                }
            }
        } 
        // If no slot was filled, diamond summoning is disabled whatever the balance check above
        // decided.
        if (isEmpty)
        {
            summonDiamondButton.isEnabled = false;
        }
    }

    /// <summary>
    /// Guild shop: index 4 of Price against GuildRes, with slot specs looked up as IGuildShop.
    /// </summary>
    public void initGuildShopList() {
        if (type == "guild" && !fefresh)
        {
            return;
        }
        fefresh = false;
        summonGoldButton.gameObject.SetActive(false);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopType", "guild");
        IShopPrice shopInfo = FennoDexApplication.getSpecItem<IShopPrice>("guild");
        diamondPrice.text = shopInfo.Price[4].ToString();
        goldPrice.text = shopInfo.Price[0].ToString();
        type = "guild";
        refresh(shopInfo);
        if (shopInfo.Price[4] > profile.GuildRes)
        {
            summonDiamondButton.isEnabled = false;
        }
        else
        {
            summonDiamondButton.isEnabled = true;
        }
        chooseS.spriteName = "ui-icon-daibi-7";
        UISpriteData sp = chooseS.atlas.GetSprite(chooseS.spriteName);
        chooseS.SetDimensions(sp.width, sp.height);
        cornS.spriteName = "ui-icon-daibi-7";
        cornNum.text = profile.GuildRes.ToString();
        List<string> shopList = shop.GuildAwardIdList;
        for (int i = 1; i <= shopList.Count; i++)
        {
            UIShopItemController assetIcon = shopIcon.GetComponent<UIShopItemController>();
            UIShopItemController itemInfoItem = null;
            if (itemTrans.FindChild(i.ToString()).childCount != 0)
            {
                itemInfoItem = itemTrans.FindChild(i.ToString()).GetChild(0).GetComponent<UIShopItemController>();
            }
            else
            {
                GameObject go = Instantiate(shopIcon) as GameObject;
                LuaUtil.initGameObject(go, itemTrans.FindChild(i.ToString()), i);
                itemInfoItem = go.GetComponent<UIShopItemController>();
            }
            if (shopList[i - 1].Equals("null"))
            {
                itemInfoItem.slotOut.SetActive(true);
                itemInfoItem.heroAndEquipItem.SetActive(false);
                itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
            }
            else
            {
                IGuildShop item = FennoDexApplication.getSpecItem<IGuildShop>(shopList[i - 1]);
                if (item == null)
                {
                    itemInfoItem.slotOut.SetActive(true);
                    itemInfoItem.heroAndEquipItem.SetActive(false);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
                }
                else
                {
                    itemInfoItem.slotOut.SetActive(false);
                    itemInfoItem.heroAndEquipItem.SetActive(true);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(true);
                    isEmpty = false;
                    itemInfoItem.resIcon.spriteName = "ui-icon-daibi-7";
                    itemInfoItem.price.text = item.DrawPrice.ToString();
                    Dictionary<string, object> itemInfo = new Dictionary<string, object>();
                    itemInfo.Add("itemName", item.PropId);
                    itemInfo.Add("itemNum", item.PropNum);
                    itemInfo.Add("shopItemId", item.Id);
                    itemInfo.Add("shopType", type);
                    itemInfoItem.InitItem(itemInfo);
                }
            }
        }
        if (isEmpty)
        {
            summonDiamondButton.isEnabled = false;
        }
    }

    /// <summary>
    /// Guild diamond shop: index 6 of Price against CurRes[1]. Slot specs are looked up as
    /// IGuildDiamondShop.
    /// </summary>
    public void initGuildDiamondShopList()
    {
        if (type == "guildDiamond" && !fefresh)
        {
            return;
        }
        fefresh = false;
        summonGoldButton.gameObject.SetActive(false);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopType", "guildDiamond");
        IShopPrice shopInfo = FennoDexApplication.getSpecItem<IShopPrice>("guildDiamond");
        diamondPrice.text = shopInfo.Price[6].ToString();
        goldPrice.text = shopInfo.Price[0].ToString();
        type = "guildDiamond";
        refresh(shopInfo);
        if (shopInfo.Price[6] > profile.CurRes[1])
        {
            summonDiamondButton.isEnabled = false;
        }
        else
        {
            summonDiamondButton.isEnabled = true;
        }
        chooseS.spriteName = "ui-icon-daibi-2";
        UISpriteData sp = chooseS.atlas.GetSprite(chooseS.spriteName);
        chooseS.SetDimensions(sp.width, sp.height);
        cornS.spriteName = "ui-icon-daibi-2";
        // The displayed balance is read from HomeController.getPlayerProfile(false), not from the
        // profile field that the button check above uses.
        cornNum.text = HomeController.getPlayerProfile(false).CurRes[1].ToString();
        List<string> shopList = shop.GuildDiamondAwardIdList;

        for (int i = 1; i <= shopList.Count; i++)
        {
            UIShopItemController assetIcon = shopIcon.GetComponent<UIShopItemController>();
            UIShopItemController itemInfoItem = null;
            if (itemTrans.FindChild(i.ToString()).childCount != 0)
            {
                itemInfoItem = itemTrans.FindChild(i.ToString()).GetChild(0).GetComponent<UIShopItemController>();
            }
            else
            {
                GameObject go = Instantiate(shopIcon) as GameObject;
                LuaUtil.initGameObject(go, itemTrans.FindChild(i.ToString()), i);
                itemInfoItem = go.GetComponent<UIShopItemController>();
            }
            if (shopList[i - 1].Equals("null"))
            {
                itemInfoItem.slotOut.SetActive(true);
                itemInfoItem.heroAndEquipItem.SetActive(false);
                itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
            }
            else
            {
                IGuildDiamondShop item = FennoDexApplication.getSpecItem<IGuildDiamondShop>(shopList[i - 1]);
                if (item == null)
                {
                    itemInfoItem.slotOut.SetActive(true);
                    itemInfoItem.heroAndEquipItem.SetActive(false);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
                }
                else
                {
                    itemInfoItem.slotOut.SetActive(false);
                    itemInfoItem.heroAndEquipItem.SetActive(true);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(true);
                    isEmpty = false;
                    itemInfoItem.resIcon.spriteName = "ui-icon-daibi-2";
                    itemInfoItem.price.text = item.DrawPrice.ToString();
                    Dictionary<string, object> itemInfo = new Dictionary<string, object>();
                    itemInfo.Add("itemName", item.PropId);
                    itemInfo.Add("itemNum", item.PropNum);
                    itemInfo.Add("shopItemId", item.Id);
                    itemInfo.Add("shopType", type);
                    itemInfoItem.InitItem(itemInfo);
                }
            }
        }
        if (isEmpty)
        {
            summonDiamondButton.isEnabled = false;
        }
    }
    /// <summary>
    /// Activity shop: index 1 of Price against CurRes[1], the same pair the normal shop uses, with
    /// slot specs looked up as IActivityShop.
    /// </summary>
    public void initActivityShopList()
    {
        if (type == "activity" && !fefresh)
        {
            return;
        }
        fefresh = false;
        summonGoldButton.gameObject.SetActive(false);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopType", "activity");
        IShopPrice shopInfo = FennoDexApplication.getSpecItem<IShopPrice>("activity");
        diamondPrice.text = shopInfo.Price[1].ToString();
        goldPrice.text = shopInfo.Price[0].ToString();
        type = "activity";
        refresh(shopInfo);
        if (shopInfo.Price[1] > profile.CurRes[1])
        {
            summonDiamondButton.isEnabled = false;
        }
        else
        {
            summonDiamondButton.isEnabled = true;
        }
        chooseS.spriteName = "ui-icon-daibi-2";
        UISpriteData sp = chooseS.atlas.GetSprite(chooseS.spriteName);
        chooseS.SetDimensions(sp.width, sp.height);
        cornS.spriteName = "ui-icon-daibi-2";
        cornNum.text = profile.CurRes[1].ToString();
        List<string> shopList = shop.ActivityAwardIdList;
        for (int i = 1; i <= shopList.Count; i++)
        {
            UIShopItemController assetIcon = shopIcon.GetComponent<UIShopItemController>();
            UIShopItemController itemInfoItem = null;
            if (itemTrans.FindChild(i.ToString()).childCount != 0)
            {
                itemInfoItem = itemTrans.FindChild(i.ToString()).GetChild(0).GetComponent<UIShopItemController>();
            }
            else
            {
                GameObject go = Instantiate(shopIcon) as GameObject;
                LuaUtil.initGameObject(go, itemTrans.FindChild(i.ToString()), i);
                itemInfoItem = go.GetComponent<UIShopItemController>();
            }
            if (shopList[i - 1].Equals("null"))
            {
                itemInfoItem.slotOut.SetActive(true);
                itemInfoItem.heroAndEquipItem.SetActive(false);
                itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
            }
            else
            {
                IActivityShop item = FennoDexApplication.getSpecItem<IActivityShop>(shopList[i - 1]);
                if (item == null)
                {
                    itemInfoItem.slotOut.SetActive(true);
                    itemInfoItem.heroAndEquipItem.SetActive(false);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
                }
                else
                {
                    itemInfoItem.slotOut.SetActive(false);
                    itemInfoItem.heroAndEquipItem.SetActive(true);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(true);
                    isEmpty = false;
                    itemInfoItem.resIcon.spriteName = "ui-icon-daibi-2";
                    itemInfoItem.price.text = item.DrawPrice.ToString();
                    Dictionary<string, object> itemInfo = new Dictionary<string, object>();
                    itemInfo.Add("itemName", item.PropId);
                    itemInfo.Add("itemNum", item.PropNum);
                    itemInfo.Add("shopItemId", item.Id);
                    itemInfo.Add("shopType", type);
                    itemInfoItem.InitItem(itemInfo);
                }
            }
        }
        if (isEmpty)
        {
            summonDiamondButton.isEnabled = false;
        }
    }
    /// <summary>
    /// Kingdom shop: index 2 of Price against KingdomRes. Slot specs are looked up as IKingdomShop
    /// from KingAwardIdList.
    /// </summary>
    public void initKingdomShopList()
    {
        if (type == "kingdom" && !fefresh)
        {
            return;
        }
        fefresh = false;
        summonGoldButton.gameObject.SetActive(false);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopType", "kingdom");
        IShopPrice shopInfo = FennoDexApplication.getSpecItem<IShopPrice>("kingdom");
        diamondPrice.text = shopInfo.Price[2].ToString();
        goldPrice.text = shopInfo.Price[0].ToString();
        type = "kingdom";
        refresh(shopInfo);
        if (shopInfo.Price[2] > profile.KingdomRes)
        {
            summonDiamondButton.isEnabled = false;
        }
        else
        {
            summonDiamondButton.isEnabled = true;
        }
        chooseS.spriteName = "ui-icon-daibi-3";
        UISpriteData sp = chooseS.atlas.GetSprite(chooseS.spriteName);
        chooseS.SetDimensions(sp.width, sp.height);
        cornS.spriteName = "ui-icon-daibi-3";
        cornNum.text = profile.KingdomRes.ToString();
        List<string> shopList = shop.KingAwardIdList;
        for (int i = 1; i <= shopList.Count; i++)
        {
            UIShopItemController assetIcon = shopIcon.GetComponent<UIShopItemController>();
            UIShopItemController itemInfoItem = null;
            if (itemTrans.FindChild(i.ToString()).childCount != 0)
            {
                itemInfoItem = itemTrans.FindChild(i.ToString()).GetChild(0).GetComponent<UIShopItemController>();
            }
            else
            {
                GameObject go = Instantiate(shopIcon) as GameObject;
                LuaUtil.initGameObject(go, itemTrans.FindChild(i.ToString()), i);
                itemInfoItem = go.GetComponent<UIShopItemController>();
            }
            if (shopList[i - 1].Equals("null"))
            {
                itemInfoItem.slotOut.SetActive(true);
                itemInfoItem.heroAndEquipItem.SetActive(false);
                itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
            }
            else
            {
                IKingdomShop item = FennoDexApplication.getSpecItem<IKingdomShop>(shopList[i - 1]);
                if (item == null)
                {
                    itemInfoItem.slotOut.SetActive(true);
                    itemInfoItem.heroAndEquipItem.SetActive(false);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
                }
                else
                {
                    itemInfoItem.slotOut.SetActive(false);
                    itemInfoItem.heroAndEquipItem.SetActive(true);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(true);
                    isEmpty = false;
                    itemInfoItem.resIcon.spriteName = "ui-icon-daibi-3";
                    itemInfoItem.price.text = item.DrawPrice.ToString();
                    Dictionary<string, object> itemInfo = new Dictionary<string, object>();
                    itemInfo.Add("itemName", item.PropId);
                    itemInfo.Add("itemNum", item.PropNum);
                    itemInfo.Add("shopItemId", item.Id);
                    itemInfo.Add("shopType", type);
                    itemInfoItem.InitItem(itemInfo);
                }
            }
        }
        if (isEmpty)
        {
            summonDiamondButton.isEnabled = false;
        }
    }
    /// <summary>
    /// Hero soul shop: index 5 of Price against HeroRes. Slot specs are looked up as IHeroSoulShop.
    /// </summary>
    public void initHeroSoulShopList() {
        if (type == "heroSoul" && !fefresh)
        {
            return;
        }
        // Unlike the other builders, this one does not clear fefresh.
        summonGoldButton.gameObject.SetActive(false);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopType", "heroSoul");
        IShopPrice shopInfo = FennoDexApplication.getSpecItem<IShopPrice>("heroSoul");
        diamondPrice.text = shopInfo.Price[5].ToString();
        goldPrice.text = shopInfo.Price[0].ToString();
        type = "heroSoul";
        refresh(shopInfo);
        if (shopInfo.Price[5] > profile.HeroRes)
        {
            summonDiamondButton.isEnabled = false;
        }
        else
        {
            summonDiamondButton.isEnabled = true;
        }
        chooseS.spriteName = "ui-icon-daibi-6";
        UISpriteData sp = chooseS.atlas.GetSprite(chooseS.spriteName);
        chooseS.SetDimensions(sp.width, sp.height);
        cornS.spriteName = "ui-icon-daibi-6";
        cornNum.text = profile.HeroRes.ToString();
        List<string> shopList = shop.HeroSoulAwardIdList;
        for (int i = 1; i <= shopList.Count; i++)
        {
            UIShopItemController assetIcon = shopIcon.GetComponent<UIShopItemController>();
            UIShopItemController itemInfoItem = null;
            if (itemTrans.FindChild(i.ToString()).childCount != 0)
            {
                itemInfoItem = itemTrans.FindChild(i.ToString()).GetChild(0).GetComponent<UIShopItemController>();
            }
            else
            {
                GameObject go = Instantiate(shopIcon) as GameObject;
                LuaUtil.initGameObject(go, itemTrans.FindChild(i.ToString()), i);
                itemInfoItem = go.GetComponent<UIShopItemController>();
            }
            if (shopList[i - 1].Equals("null"))
            {
                itemInfoItem.slotOut.SetActive(true);
                Debug.Log("slot");
                itemInfoItem.heroAndEquipItem.SetActive(false);
                itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
            }
            else
            {
                IHeroSoulShop item = FennoDexApplication.getSpecItem<IHeroSoulShop>(shopList[i - 1]);
                if (item == null)
                {
                    itemInfoItem.slotOut.SetActive(true);
                    Debug.Log("slot");
                    itemInfoItem.heroAndEquipItem.SetActive(false);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(false);
                }
                else
                {
                    itemInfoItem.slotOut.SetActive(false);
                    itemInfoItem.heroAndEquipItem.SetActive(true);
                    itemInfoItem.transform.FindChild("1").gameObject.SetActive(true);
                    isEmpty = false;
                    itemInfoItem.resIcon.spriteName = "ui-icon-daibi-6";
                    itemInfoItem.price.text = item.DrawPrice.ToString();
                    Dictionary<string, object> itemInfo = new Dictionary<string, object>();
                    itemInfo.Add("itemName", item.PropId);
                    itemInfo.Add("itemNum", item.PropNum);
                    itemInfo.Add("shopItemId", item.Id);
                    itemInfo.Add("shopType", type);
                    itemInfoItem.InitItem(itemInfo);
                }
            }
        }
        if (isEmpty)
        {
            summonDiamondButton.isEnabled = false;
        }
    }
    /// <summary>
    /// Shared by every builder. It reloads cached data, prices the paid refresh, updates the
    /// free-refresh display and formats the next refresh time.
    /// </summary>
    private void refresh(IShopPrice shopInfo)
    {
        city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        shop = FennoDexApplication.Instance.Variables["DShop"] as DShop;
        bool jinbi = true;
        int freeTime = 0;
        // The count of refreshes already bought for this shop picks an entry in shopInfo.Refresh,
        // clamped to the last one. With a three-entry table, a count of 1 uses index 1, a count of
        // 5 uses index 2, and no count uses index 0.
        if (shop.PerShopButTotalTimes != null)
        {
            if (shop.PerShopButTotalTimes.ContainsKey(type))
            {
                if (shop.PerShopButTotalTimes[type] >= shopInfo.Refresh.Length)
                {
                    freeTime = shopInfo.Refresh.Length - 1;
                }
                else
                {
                    freeTime = shop.PerShopButTotalTimes[type];
                }
            }
            else
            {
                freeTime = 0;
            }
        }
        else
        {
            freeTime = 0;
        }
        if (shopInfo != null)
        {
            refreshPrice.text = shopInfo.Refresh[freeTime].ToString();
        }
        
        // The refresh button needs strictly more of CurRes[1] than the refresh price. A balance
        // equal to the price disables it.
        if (profile.CurRes[1] > shopInfo.Refresh[freeTime])
        {
            refreshButton.isEnabled = true;
        }
        else
        {
            refreshButton.isEnabled = false;
        }
        buyState();
        // NextRefreshTime is read as text: the first 8 characters are dropped and the next 4 are
        // treated as hour and minute digits. The text must be at least 12 characters long, or
        // Substring throws.
        string nextrefreshtime = shop.NextRefreshTime.ToString();
        nextrefreshtime = nextrefreshtime.Substring(8);
        string subtime = nextrefreshtime.Substring(0, 4);
        string hour = subtime.Substring(0, 2);
        long hourNum = long.Parse(hour);
        // One day is subtracted from hours of 24 or more. If those four characters are "2530", the
        // hour 25 becomes 1, is padded to "01", and the label gets "01:30".
        if (hourNum >= 24)
        {
            hourNum -= 24;
            hour = hourNum.ToString();
        }
        if (hour.Length == 1)
        {
            hour = "0" + hour;
        }
        subtime = hour + subtime.Substring(2);
        subtime = subtime.Insert(2, ":");
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
        weekDate.text = JsonUtil.getString("ui.shop.nexttime")+subtime;
    }
    /// <summary>
    /// Sets the layer on go and, recursively, on every descendant, visiting children from the last
    /// index down to the first.
    /// </summary>
    private void exchangeLayer(GameObject go, int mask)
    {

        go.layer = mask;
        for (int i = go.transform.childCount; i >= 1; i--)
        {
            exchangeLayer(go.transform.GetChild(i - 1).gameObject, mask);
        }
    }
    /// <summary>
    /// Chooses between the free-refresh counter and the paid refresh control. The local profile
    /// here is the DVip, not the player profile field.
    /// </summary>
    private void buyState()
    {

        DVip profile = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        IVip vip= FennoDexApplication.getSpecItem<IVip>(profile.VipLevel.ToString());
        int restTime = 0;
        // The remaining free refreshes come from the per-shop counter when it holds this shop's
        // type. Otherwise they default to the FreeShopTimes of the VIP spec for the player's VIP
        // level.
        if (profile.PerShopFreeRefreshTimes == null)
        {
            restTime = vip.FreeShopTimes;
        }
        else if(!profile.PerShopFreeRefreshTimes.ContainsKey(type))
        {
            restTime=vip.FreeShopTimes;
        } 
        else
        {
            restTime = profile.PerShopFreeRefreshTimes[type];
        }
        // With no free refreshes left, the paid refresh object is shown. Otherwise the free-times
        // object and its label show the remaining count, and the paid refresh object is hidden.
        if (restTime == 0)
        {
            freeTimes.SetActive(false);
            refreshGameobj.SetActive(true);
        }
        else
        {
            freeTimes.SetActive(true);
            if (profile.PerShopFreeRefreshTimes == null)
            {
                freeTimesLabel.text = JsonUtil.getString("ui.shop.freeRefreshTime", restTime);
            }
            else if (!profile.PerShopFreeRefreshTimes.ContainsKey(type))
            {
                freeTimesLabel.text = JsonUtil.getString("ui.shop.freeRefreshTime", restTime);
            } 
            else
            {
                freeTimesLabel.text = JsonUtil.getString("ui.shop.freeRefreshTime", restTime);
            }
            refreshGameobj.SetActive(false);
        }
    }
    /// <summary>
    /// Clears the "shopUI" entry that OnEnable set, so the Variables dictionary does not point at a
    /// disabled shop.
    /// </summary>
    private void OnDisable()
    {
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "shopUI", null);
    }

}
