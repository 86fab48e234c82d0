/*
 * Renders one black diamond shop entry. setData adds an award item under awardTrans for each prop
 * id of the spec, shows plus signs only where they are needed, and adds one price item built from
 * BlackDiamondNum under heiZuanTrans. judgmentNum enables the exchange button only when
 * UIItemController.judgmentNum accepts the prop list.
 */
using System.Collections.Generic;

using UnityEngine;

using FennoDex.Application;
using FennoDex.Util;

using com.model.thrift;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIBlackDiamondItemController : UIController
{
    public UIBlackDiamondController blackDiamondCtrl { get; set; }
    public IBlackDiamondShop blackDiamondInfo { get; private set; }

    public GameObject awardItem;
    public Transform awardTrans;
    public Transform heiZuanTrans;
    public GameObject buttonGo;
    public GameObject add1;
    public GameObject add2;

    void Start ()
    {
    
    }

    void Update ()
    {
    }

    public void setData (UIBlackDiamondController rootCtrl, IBlackDiamondShop shopInfo)
    {
        string[] propList = shopInfo.PropId;
        blackDiamondInfo = shopInfo;
        blackDiamondCtrl = rootCtrl;

        for (int i = 0; i < propList.Length; i++)
        {
            GameObject awardObj = Instantiate(awardItem) as GameObject;
            LuaUtil.initGameObject(awardObj, awardTrans, null);
            UIItemController itemCtrl = awardObj.GetComponent<UIItemController>();
            // Turning off UIDragScrollView stops drags on this item from being forwarded to a
            // scroll view.
            itemCtrl.transform.FindChild("di-1").GetComponent<UIDragScrollView>().enabled = false;
            Dictionary< string ,object  > tempDictionary = new Dictionary<string, object >();
            tempDictionary.Add("itemName",propList[i]);
            itemCtrl.InitItem(tempDictionary);
            // With 1 prop both plus signs are hidden, with 2 only add2 is hidden, and with 3 or
            // more both stay. The check sits inside the loop, so an empty prop list leaves both
            // visible.
            if (propList.Length < 2)
            {
                add1.gameObject.SetActive(false);
                add2.gameObject.SetActive(false);
            }
            if ((propList.Length < 3))
                add2.gameObject.SetActive(false);
        }

        int blackDiamondNum = shopInfo.BlackDiamondNum;

        // One price item for the entry, after its props.
        GameObject heiZuanObj = Instantiate(awardItem) as GameObject;
        LuaUtil.initGameObject(heiZuanObj, heiZuanTrans, null);
        heiZuanObj.transform.FindChild("di-1").GetComponent<UIDragScrollView>().enabled = false;
        UIItemController heiZuanCtrl = heiZuanObj.GetComponent<UIItemController>();
        Dictionary<string, object> heiZuanDic = new Dictionary<string, object>();
        // The price item name is a fixed prefix plus the count, so BlackDiamondNum 50 gives r2X50.
        heiZuanDic.Add("itemName", "r2X" + blackDiamondNum);
        heiZuanCtrl.InitItem(heiZuanDic);
    }

    /// <summary>
    /// Reads blackDiamondInfo, so it has to run after setData.
    /// </summary>
    public void judgmentNum()
    {
        string[] propList = blackDiamondInfo.PropId;
        // The button is disabled while the items are lacking, and enabled when they are there.
        if (!UIItemController.judgmentNum(propList))
        {
            buttonGo.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            buttonGo.GetComponent<UIButton>().isEnabled = true;
        }
        
    }

}
