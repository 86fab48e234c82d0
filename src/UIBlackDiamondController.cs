/*
 * Fills the black diamond shop. init creates one row per IBlackDiamondShop spec under grid and
 * keeps each row controller. refreshButtonState can then recheck every row's button.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Util;

public class UIBlackDiamondController : UIController
{
    public UnityEngine.Object itemObj;
    public Transform grid;

    private List<UIBlackDiamondItemController> blackDiamondItemList = new List<UIBlackDiamondItemController>();

    public override void init (object param){
        createItem();
    }

    void Start ()
    {
       
    }
    
    void Update ()
    {
       
    }

    void createItem ()
    {
        Dictionary<string ,object >.ValueCollection tempSpec = FennoDexApplication.getAllSpecItem<com.model.bean.game.spec.IBlackDiamondShop>();
        // Specs are fetched by the ids item-1 to item-N, where N is the spec count, not by walking
        // tempSpec. The ids must therefore run from 1 without gaps for each spec to get its row.
        for(int h = 1 ;h <= tempSpec.Count ;h++ )
        {
            GameObject obj = Instantiate(itemObj) as GameObject;
            LuaUtil.initGameObject(obj, grid, null);
            com.model.bean.game.spec.IBlackDiamondShop blackDiamondSpec = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IBlackDiamondShop>("item-"+h);
            UIBlackDiamondItemController blackDiamondItemCtrl = obj.GetComponent<UIBlackDiamondItemController>();
            blackDiamondItemList.Add(blackDiamondItemCtrl);
            blackDiamondItemCtrl.setData(this, blackDiamondSpec);
            // Each row's button state is checked right after its data is set.
            blackDiamondItemCtrl.judgmentNum();
        }
    }

    /// <summary>
    /// Re-runs judgmentNum on every row, so each button matches the current item check.
    /// </summary>
    public void refreshButtonState ()
    {
        for (int i = 0; i < blackDiamondItemList.Count; i++)
        {
            blackDiamondItemList[i].judgmentNum();
        }
    }
}
