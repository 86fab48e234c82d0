/*
 * Resets the hero rebirth screen when its back button is clicked. It hides the button, clears and
 * reinitializes the selected hero, and destroys the children of both grids, the hero avatar and
 * the first child under the rebirth root. It then sets the item slots to their empty state and
 * drops the smelt list from the shared variables and the controller.
 */
using System;
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Loader;
using UnityEngine;
using com.model.thrift.game;

public class UIBackRebirthDelegate : UIDelegate
{
    public UIRebrithHeroController rootCtrl;

    /// <summary>
    /// 点击响应函数
    /// </summary>
    /// <param name="obj">与该按钮响应的对象</param>
    public void onClick(UnityEngine.GameObject obj)
    {
        rootCtrl.back.gameObject.SetActive(false);

        rootCtrl.heroData = null;
        rootCtrl.initHero();

        for (int i = 0; i < rootCtrl.backGirdTrans.childCount; i++)
        {
            // Object.Destroy takes effect at the end of the frame, so childCount stays stable
            // while this loop runs by index.
            UnityEngine.Object.Destroy(rootCtrl.backGirdTrans.GetChild(i).gameObject);
        }
        for (int i = 0; i < rootCtrl.girdTrans.childCount; i++)
        {
            UnityEngine.Object.Destroy(rootCtrl.girdTrans.GetChild(i).gameObject);
        }

        if (rootCtrl.avatorAnchor.FindChild("hero") != null)
        {
            UnityEngine.Object.Destroy(rootCtrl.avatorAnchor.FindChild("hero").gameObject);
        }

        // The loop runs by smeltHeroList's count but indexes itemList, so itemList needs at least
        // that many entries.
        for (int i = 0; i < rootCtrl.smeltHeroList.Count; i++)
        {
            rootCtrl.itemList[i].setNoneState();
        }

        if (UIManager.Instance.uiPsRootRebirthHero.childCount != 0)
        {
            UnityEngine.Object.Destroy(UIManager.Instance.uiPsRootRebirthHero.GetChild(0).gameObject);        
        }
        if (FennoDexApplication.Instance.Variables.ContainsKey("smeltHeroList"))
        {
            FennoDexApplication.Instance.Variables.Remove("smeltHeroList");
        }
        rootCtrl.smeltHeroList = new List<string>();
    }
}
