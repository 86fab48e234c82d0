/*
 * Shows a reward popup from a "collectList" of "nameXcount" strings, adding one award item per
 * entry and skipping entries that are "null", empty or have a count of "0". A prop spec of Type 27
 * is expanded into its Collection entries, each scaled by the outer count. Hero rewards are
 * collected in refIdList. An optional "Lv" picks the banner sprite, and the fireworks effect runs
 * once at the end.
 */
using System;
using System.Collections.Generic;
using FennoDex.Action;


using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;

using UnityEngine;


public class UICommonHuoDe1Controller : UICommonHuoDeController
{
	public UISprite sprite;
	

    public override void init( object param )
    {
        Dictionary<string, object> param1 = param as Dictionary<string, object>;

        // param must be a dictionary holding a string array under "collectList".
        string[] collectList = param1["collectList"] as string[];

        if (param1.ContainsKey("Lv"))
        {
            // The banner sprite is "jiangli" plus the level value, for example "jiangli2".
            sprite.spriteName = "jiangli"+param1["Lv"];

        }

        for (int i = 0; i < collectList.Length; ++i)
        {
            // Each entry is split on 'X' into a name and a count, so every non-empty entry that is
            // not "null" must contain an 'X'.
            if (collectList[i] != "null"
                && collectList[i] != string.Empty
                && collectList[i].Split('X')[1] != "0"
                )
            {
                string itemName = collectList[i].Split('X')[0];

                if (itemName.StartsWith("prop-"))
                {
                    IProp prop = FennoDexApplication.getSpecItem<IProp>(itemName);

                    // A Type 27 prop stands for a bundle: each of its entries gets its count
                    // multiplied by this entry's count. Example: bundle count 2 with a collection
                    // entry "coinX100" gives "coinX200". The bundle itself is not shown, because
                    // continue skips to the next entry.
                    if (prop.Type == 27)
                    {
                        foreach (string propItemName in prop.Collection)
                        {
                            itemName = propItemName.Split('X')[0] + "X" + int.Parse(propItemName.Split('X')[1]) * int.Parse(collectList[i].Split('X')[1]);
                            createItem(itemName);
                        }

                        continue;
                    }
                }

                GameObject itemObj = GameObject.Instantiate(this.itemObj) as GameObject;

                // Items made here are named by list position, while bundle contents made by
                // createItem are named by their reward string.
                itemObj.initGameObject(itemAhcor, i.ToString());

                UIAwardItemController itemCtrl = itemObj.GetComponent<UIAwardItemController>();

                Dictionary<string, object> itemParam = new Dictionary<string, object>();

                // The whole "nameXcount" string is passed, so the award item gets both name and
                // count.
                itemParam.Add( "itemName", collectList[i]);

                itemCtrl.InitItem(itemParam);

                if (itemName.StartsWith("hero"))
                {
                    refIdList.Add(itemName);
                }

                // When "resFoodnum" is set, the last entry is marked as an extra gain: its count
                // is hidden and the glow is turned on. The flag is then removed so the marking
                // applies to one popup only.
                if (i == collectList.Length -1 && FennoDexApplication.Instance.Variables.ContainsKey("resFoodnum"))
                {
                    itemObj.transform.FindChild("otherItem").FindChild("heitiao").FindChild("ewaihuode").gameObject.SetActive(true);
                    itemObj.transform.FindChild("otherItem").FindChild("heitiao").FindChild("shuliang").gameObject.SetActive(false);
                    itemObj.transform.FindChild("UIAwardItem-guang").gameObject.SetActive(true);
                    FennoDexApplication.Instance.Variables.Remove("resFoodnum");
                }
            }
        }
        UIManager.Instance.fireworksEffects();
    }

    /// <summary>
    /// Adds one award item under itemAhcor for an expanded bundle entry; these entries are not
    /// added to refIdList.
    /// </summary>
    private void createItem(string itemName)
    {
        GameObject itemObj = GameObject.Instantiate(this.itemObj) as GameObject;

        itemObj.initGameObject(itemAhcor, itemName);

        UIAwardItemController itemCtrl = itemObj.GetComponent<UIAwardItemController>();

        Dictionary<string, object> itemParam = new Dictionary<string, object>();

        itemParam.Add("itemName", itemName);

        itemCtrl.InitItem(itemParam);
    }
	
}
