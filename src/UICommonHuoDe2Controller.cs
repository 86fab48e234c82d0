/*
 * Shows a reward popup with one featured reward and a row of other rewards. The first
 * "collectList" entry always goes under oneTrans. The remaining "nameXcount" entries are added
 * under itemAhcor, except those that are "null", empty or have a count of "0". Hero rewards from
 * both parts are collected in refIdList.
 */
using System;
using System.Collections.Generic;

using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;


using UnityEngine;

public class UICommonHuoDe2Controller : UICommonHuoDeController
{

	public Transform oneTrans;

    public override void init(object param)
    {
        Dictionary<string, object> param1 = param as Dictionary<string, object>;

        string[] collectList = param1["collectList"] as string[];

        // The first entry is shown unfiltered, so it must be a real "nameXcount" string; an empty
        // collectList throws here.
        createOne(collectList[0]);


        // Starts at 1 because index 0 was already shown as the featured item.
        for (int i = 1; i < collectList.Length; ++i)
        {
            if (collectList[i] != "null"
              && collectList[i] != string.Empty
              && collectList[i].Split('X')[1] != "0"
              )
            {
                string itemName = collectList[i].Split('X')[0];

                GameObject itemObj = GameObject.Instantiate(this.itemObj) as GameObject;

                itemObj.initGameObject(itemAhcor, i.ToString());

                UIAwardItemController itemCtrl = itemObj.GetComponent<UIAwardItemController>();

                Dictionary<string, object> itemParam = new Dictionary<string, object>();

                itemParam.Add("itemName", collectList[i]);

                itemCtrl.InitItem(itemParam);

                // Hero rewards are recognised by the "hero" prefix of the name part.
                if ( itemName.StartsWith("hero"))
                {
                    refIdList.Add(itemName);
                }

                // The fireworks effect is triggered once for each entry shown in the row, not once
                // per popup.
                UIManager.Instance.fireworksEffects();
            }
        }
        

    }

    /// <summary>
    /// The featured item is always named "0" under oneTrans and gets the full reward string,
    /// including its count.
    /// </summary>
    private void createOne(string one)
    {
        string strName = one.Split('X')[0];

        GameObject itemObj = GameObject.Instantiate(this.itemObj) as GameObject;

        itemObj.initGameObject(oneTrans, "0");

        UIAwardItemController itemCtrl = itemObj.GetComponent<UIAwardItemController>();

        Dictionary<string, object> itemParam = new Dictionary<string, object>();

        itemParam.Add("itemName", one);

        itemCtrl.InitItem(itemParam);

        if (strName.StartsWith("hero"))
        {
            refIdList.Add(strName);
        }
    }
}
