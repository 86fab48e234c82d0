/*
 * Drives a home ranking screen with three boards: guild battle, diamond VIP and king season. init
 * posts a GET_INFO request and shows the waiting indicator. handleHttpMessage stores the response
 * lists, hides the indicator and opens the guild board. Each board method clears all slots through
 * destroyItem, then places the first three entries under dedicated transforms and the rest under
 * the grid. The VIP and season boards also spawn kingdom models for the top three and record those
 * item controllers, so that changeState can later refresh their worship buttons.
 */
using UnityEngine;
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using ICSharpCode.SharpZipLib.Zip.Compression;
using com.model.bean.game.spec;
using com.message.thrift.city;
using System;
using FennoDex.Network.Http;

public class UIHomeRankingController : UIController
{
    /// <summary>
    /// Replaced only when a response carries a non-null season ranking; otherwise any earlier value
    /// stays.
    /// </summary>
    private com.model.thrift.game.DKingSeasonRanking seasonRanking;
    public List<com.model.thrift.game.DKingdom> seasonTenList { get; set; }
    public List<com.model.thrift.game.DVip> vipTenList { get; set; }
    public List<com.model.thrift.game.DGuild> guildBattleTenList { get; set; }
    public UnityEngine.Object itemObj;
    public UnityEngine.Object kingRootObj;
    public UISprite[] guildIcon;
    public GameObject guildIconGob;
    public GameObject noData;
    public Transform[] topThreeTrans;
    public Transform[] topKingThreeTrans;
    public Transform grid;
    public Transform cameraTrans;
    public UILabel titleL;

    LitJson.JsonData str;
    /// <summary>
    /// Top-three item controllers whose worship buttons changeState updates; the board methods fill
    /// these lists and destroyItem empties them.
    /// </summary>
    public List<UIHomeRankingItemController> top3VipItemCtrlList = new List<UIHomeRankingItemController>();
    public List<UIHomeRankingItemController> top3KingSeasonItemCtrlList = new List<UIHomeRankingItemController>();
    public override void init(object param)
    {
        str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        // The reply arrives later through HandleMessage, which is wired to handleHttpMessage
        // before the request is posted.
        HttpRequest req = HttpRequest.createInstance(typeof(com.message.thrift.city.MHomeRankingOperation));
        req.HandleMessage = handleHttpMessage;
        MHomeRankingOperation data = req.RequestData as MHomeRankingOperation;
        data.OpType = MHomeRankingOperationConstants.GET_INFO;
        FennoDex.Network.Http.HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    void handleHttpMessage(IRequest req)
    {
        MHomeRankingOperation res = MessageUtil.getResponseData(req) as MHomeRankingOperation;

        //公会争霸
        guildBattleTenList = res.ResGuildList;
        //钻石VIP & 王城争霸
        if (res.VipRanking == null)
        {
            // A missing VIP ranking becomes an empty list, so vipRanking can iterate without a
            // null check. The guild and kingdom lists are assigned as received.
            vipTenList = new List<DVip>();
        }
        else
        {
            // Keeps at most ten entries: 14 ranked players yield the first 10, and 6 yield all 6.
            int num = res.VipRanking.Ranking.Count > 10 ? 10 : res.VipRanking.Ranking.Count;
            vipTenList = res.VipRanking.Ranking.GetRange(0, num);
        }        
        if (res.SeasonRanking != null)
        {
            seasonRanking = res.SeasonRanking;
        }

        seasonTenList = res.ResKingdomList;

        UIManager.waiting.hide();
        K0Util.instance.checkMessageExtension(res);
        guildBattleRanking();
    }

    public void guildBattleRanking()
    {
        // Every board starts by clearing the slots, so switching between boards never stacks
        // items.
        destroyItem();
        guildIconGob.SetActive(true);
        titleL.text = JsonUtil.getString("ui.ranklist.kingbattle.name");
        if (guildBattleTenList == null || guildBattleTenList.Count == 0)
        {
            noData.SetActive(true);
        }
        else
        {
            noData.SetActive(false);
        }
        // The null test in the loop condition skips the loop for a null list. The first three
        // guilds also set guildIcon sprites, so guildIcon needs three entries.
        for (int i = 0; guildBattleTenList != null && i < guildBattleTenList.Count; i++)
        {
            DGuild guild = guildBattleTenList[i];
            GameObject gob = Instantiate(itemObj) as GameObject;
            if (i < 3)
            {
                guildIcon[i].spriteName = guild.Icon;
                LuaUtil.initGameObject(gob, topThreeTrans[i]);
            }
            else
            {
                LuaUtil.initGameObject(gob, grid);
            }
            UIHomeRankingItemController ctrl = gob.GetComponent<UIHomeRankingItemController>();
            // The displayed rank is i + 1. initWorShip is left false, so guild rows never show a
            // worship button.
            ctrl.setDate(this, guild.Name_K, i + 1);
        }
        // The grid is enabled after its children are added so that it arranges the new items.
        grid.GetComponent<UIGrid>().enabled = true;
    }

    public void vipRanking()
    {
        destroyItem();
        guildIconGob.SetActive(false);
        titleL.text = JsonUtil.getString("ui.ranklist.diamond.name");
        if (vipTenList == null || vipTenList.Count == 0)
        {
            noData.SetActive(true);
        }
        else
        {
            noData.SetActive(false);
        }
        // This relies on handleHttpMessage having run, because that method always leaves
        // vipTenList non-null.
        for (int i = 0; i < vipTenList.Count; i++)
        {
            DVip vip = vipTenList[i];
            GameObject gob = Instantiate(itemObj) as GameObject;
            if (i < 3)
            {
                GameObject kingRootGob0 = Instantiate(kingRootObj) as GameObject;
                LuaUtil.initGameObject(kingRootGob0, topKingThreeTrans[i]);
                UIKingdomController ctrl0 = kingRootGob0.GetComponent<UIKingdomController>();
                ctrl0.refCameraTrans = cameraTrans;
                ctrl0.setData(vip.Kingdom);
                ctrl0.setBaseAnimation("idle");

                LuaUtil.initGameObject(gob, topThreeTrans[i]);
            }
            else
            {
                LuaUtil.initGameObject(gob, grid);
            }
            UIHomeRankingItemController ctrl = gob.GetComponent<UIHomeRankingItemController>();
            if (i < 3)
            {
                top3VipItemCtrlList.Add(ctrl);
            }
            // Type 1 marks a VIP entry and type 2 a king season entry; setDate and changeState
            // compare this value with the kingdom's WorshipNum.
            ctrl.setPlayerInfo(vip.Id_I, 1);
            ctrl.setDate(this, vip.Kingdom.Name, i + 1, true);
        }
        grid.GetComponent<UIGrid>().enabled = true;
    }

    public void kingSeasonRanking()
    {
        destroyItem();
        guildIconGob.SetActive(false);
        if (seasonRanking == null)
        {
            // With no season data, the title is formatted with season 0 and the board is left
            // empty.
            titleL.text = JsonUtil.getString("ui.ranklist.kingseason.name", 0);
            noData.SetActive(true);
            return;
        }
        else
        {
            noData.SetActive(false);
        }

        titleL.text = JsonUtil.getString("ui.ranklist.kingseason.name", seasonRanking.Season);
        // As with the VIP list, only the first ten season ids are shown.
        int num = seasonRanking.Ranking.Count > 10 ? 10 : seasonRanking.Ranking.Count;
        for (int i = 0; i < num; i++)
        {
            DKingdom winer = null;
            // An empty id leaves winer null, so that slot gets no model and shows a placeholder
            // name, but it still shows its rank.
            if (!string.IsNullOrEmpty(seasonRanking.Ranking[i]))
            {
                // The kingdom is looked up by Id_I in the kingdom list from the same response.
                winer = LuaUtil.getValueWithIdFromList(seasonTenList, "Id_I", seasonRanking.Ranking[i]) as DKingdom;
            }
            GameObject gob = Instantiate(itemObj) as GameObject;
            if (i < 3)
            {
                if (winer != null)
                {
                    GameObject kingRootGob1 = Instantiate(kingRootObj) as GameObject;
                    LuaUtil.initGameObject(kingRootGob1, topKingThreeTrans[i]);
                    UIKingdomController ctrl1 = kingRootGob1.GetComponent<UIKingdomController>();
                    ctrl1.refCameraTrans = cameraTrans;
                    ctrl1.setData(winer);
                    ctrl1.setBaseAnimation("idle");
                }


                LuaUtil.initGameObject(gob, topThreeTrans[i]);
            }
            else
            {
                LuaUtil.initGameObject(gob, grid);
            }
            UIHomeRankingItemController ctrl = gob.GetComponent<UIHomeRankingItemController>();
            if (winer == null)
            {
                ctrl.setDate(this, null, i + 1, false);
            }
            else
            {
                if (i < 3)
                {
                    top3KingSeasonItemCtrlList.Add(ctrl);
                }
                ctrl.setPlayerInfo(winer.Id_I, 2);
                ctrl.setDate(this, winer.Name, i + 1, true);
            }
        }
        grid.GetComponent<UIGrid>().enabled = true;
    }

    /// <summary>
    /// Re-applies worship state to the recorded top-three items using the current kingdom's
    /// WorshipNum. A value of 0 means nothing is marked. A value equal to an item's type, or 9,
    /// marks the item as done and disables its button. Example: WorshipNum 1 disables the VIP items
    /// and leaves the season items active, while 9 disables both.
    /// </summary>
    public void changeState()
    {
        DKingdom king = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        foreach (UIHomeRankingItemController itemCtrl in top3VipItemCtrlList)
        {
            if (king.WorshipNum != 0 && (king.WorshipNum == itemCtrl.getWorShipType() || king.WorshipNum == 9))
            {
                itemCtrl.worshipContent.text = (JsonUtil.getString("ui.rankinglist.have kneel"));
                itemCtrl.worshipButton.isEnabled = false;
            }
            else
            {
                itemCtrl.worshipButton.gameObject.SetActive(true);
            }
        }
        foreach (UIHomeRankingItemController itemCtrl in top3KingSeasonItemCtrlList)
        {
            if (king.WorshipNum != 0 && (king.WorshipNum == itemCtrl.getWorShipType() || king.WorshipNum == 9))
            {
                itemCtrl.worshipContent.text = (JsonUtil.getString("ui.rankinglist.have kneel"));
                itemCtrl.worshipButton.isEnabled = false;
            }
            else
            {
                itemCtrl.worshipButton.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// DestroyImmediate removes the child at once, so childCount falls on each pass; Destroy is
    /// deferred to the end of the frame, and these while loops would never end with it.
    /// topKingThreeTrans and topThreeTrans need at least three entries.
    /// </summary>
    void destroyItem()
    {
        for (int j = 0; j < 3; j++)
        {
            while (topKingThreeTrans[j].childCount != 0)
            {
                UnityEngine.Object.DestroyImmediate(topKingThreeTrans[j].GetChild(0).gameObject);
            }
        }
        for (int j = 0; j < 3; j++)
        {
            while (topThreeTrans[j].childCount != 0)
            {
                UnityEngine.Object.DestroyImmediate(topThreeTrans[j].GetChild(0).gameObject);
            }
        }
        while (grid.childCount != 0)
        {
            UnityEngine.Object.DestroyImmediate(grid.GetChild(0).gameObject);
        }
        top3VipItemCtrlList.Clear();
        top3KingSeasonItemCtrlList.Clear();
    }    
}
