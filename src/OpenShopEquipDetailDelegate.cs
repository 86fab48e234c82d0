/*
 * Opens the purchase detail for a shop item after storing the selected shop entry id and quantity
 * in application variables. Items of shop type "guildDiamond" must first pass a VIP check against
 * guild spec "1"; if the check fails, the click ends and nothing opens. Chip items are opened with
 * a "c-" prefix on their refId, so refId "12" becomes "c-12".
 */
using UnityEngine;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Util;
using com.model.thrift.game;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Delegate;

public class OpenShopEquipDetailDelegate : UIDelegate
{

    public UIShopItemController shopCtrl;
	public void onClick(GameObject obj)
	{
      

        if (shopCtrl.shopType == "guildDiamond")
        {
            IGuild IGuildInfo = FennoDexApplication.getSpecItem<IGuild>("1");
            bool isValid = VipPrivilegeManager.instance.getOpenGuildDiamond(IGuildInfo);
            if (!isValid)
            {
                return;
            }
        }

		string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
                
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;
       
        //装备详情要购买的psshop表的id
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "selectShopItem", shopCtrl.shopItemId);

        //购买psshop表的数量
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "selectShopItemNum", shopCtrl.ItemNum);

        if (shopCtrl.isChip)
        {
            LuaUtil.openShopDetail("c-" + shopCtrl.refId, currentRoot, "buy");
        }
        else
        {
            LuaUtil.openShopDetail(shopCtrl.refId, currentRoot, "buy");
        }
	}
}
