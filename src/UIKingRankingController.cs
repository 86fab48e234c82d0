/*
 * Builds the ranking panel: one row for each entry of the cached "top100" list, at most 100 rows,
 * plus a label with the player's own dungeon rank. Rows are UIKingRankThreeItemController
 * instances added to a UIGrid.
 */
using System;
using System.Collections.Generic;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.bean.game.spec;
using com.model.thrift.game;
public class UIKingRankingController : UIController
{
    public UnityEngine.Object uikingRinkItem1;
    public UnityEngine.Object uikingRinkItem2;
    public UIScrollView view;
    public UnityEngine.Transform rinkGridTransform;
    public UILabel rank;
    public override void init(System.Object param)
    {

        DKingdom kingdoma = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        tenList(kingdoma);


        LitJson.JsonData stringconfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

        // A DungeonRanking of 0 means no rank, so a "not reached" text with the argument 2000 is
        // shown instead.
        if (kingdoma.DungeonRanking != 0)
        {
            rank.text = kingdoma.DungeonRanking + "";
        }
        else
        {
            rank.text = FennoDex.Util.JsonUtil.getString("ui.Pvp.isnotreach", 2000);
        }
    }
    private void OnEnable()
    {
    }

    private void OnDisable()
    {

    }

  

    private void tenList(DKingdom kingdom) {
        object objt;
        // If there is no "top100" entry, the list stays empty and no rows are built.
        bool flag = FennoDexApplication.Instance.Variables.TryGetValue("top100", out objt);
        List<DKingdom> m = new List<DKingdom>();
        if (flag)
        {
            m = FennoDexApplication.Instance.Variables["top100"] as List<DKingdom>;
        }
        int count =0;
        if (m.Count > 100)
        {
            count = 100;
        }
        else 
        {
            count = m.Count;
        }
        UIGrid rinkGridTransformGrid = rinkGridTransform.GetComponent<UIGrid>();
        // The loop counts from 1, so it reads entry a-1; for example, count 3 reads entries 0, 1
        // and 2.
        for (int a = 1; a <= count; a++)
        {
            UnityEngine.GameObject tmpObj;
            tmpObj = UnityEngine.GameObject.Instantiate(uikingRinkItem1) as UnityEngine.GameObject;
            // Every row is named after the player's own DungeonRanking, so all rows share one
            // name.
            tmpObj.initGameObject(rinkGridTransform, kingdom.DungeonRanking + "");
            UIKingRankThreeItemController uiKingItemCtrol = tmpObj.GetComponent<UIKingRankThreeItemController>();
                
            uiKingItemCtrol.setInfo(m[a - 1]);

            rinkGridTransformGrid.AddChild(tmpObj.transform);
        }
    }
}
