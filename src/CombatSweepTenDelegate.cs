/*
 * Checks whether the selected level can be swept ten times and, if so, posts a SWEEP_TEN request.
 * The reply is split into ten result entries for the UICombatSweep screen. The checks run in
 * order: VIP permission, stars, challenge times, power, then tickets. The first failure shows its
 * error and returns. lvData is set in onClick and set again in startSweep, and handleMessage reads
 * it to look up the level spec.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.model.thrift.game;
using com.message.thrift.city;
using com.message.thrift.battle;
using com.model.bean.game.spec;

public class CombatSweepTenDelegate : UIDelegate
{
 
    public UICombatLevelsController uiRootCtrl;

    // 记录扫荡的关卡
    private DLevel lvData;


    public void onClick(GameObject obj)
    {
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        DVip playerVip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        // The VIP spec row is looked up by the VIP level written as a string.
        IVip iVip = FennoDexApplication.getSpecItem<IVip>(playerVip.VipLevel.ToString());
        lvData = uiRootCtrl.lvData;
        ILevel ilevel = FennoDexApplication.getSpecItem<ILevel>(lvData.RefId);
            // A CanSweepTen of 0 refuses the request at any star count.
            if (iVip.CanSweepTen == 0)
            {
                UIManager.Instance.popErrorDlg("ui.confirmDlg.error.vip level is not enough");
                return;
            }
            // The star rule only applies below VIP 10, where fewer than 3 stars is refused.
            if (playerVip.VipLevel < 10 && lvData.Star < 3)
            {
                UIManager.Instance.popErrorDlg("ui.confirmDlg.error.level star is not enough");
                return;
            }
            else
            {
                // 检测挑战次数是否大于0
                if (lvData.ChallengeTimes < 10)
                {
                    UIManager.Instance.popErrorDlg("ui.confirmDlg.error.challengeTimes is not enough");
                    return;
                }

                // 检测是否体力值不足
                if (playerProfile.CurPower < ilevel.Ap * 10)
                {
                    UIManager.Instance.popErrorDlg("ui.confirmDlg.error.power is not enough");
                    return;
                }

                // 检测是否扫荡卷不足
                if (LuaUtil.getItemNumInBag("prop-2") < 10)
                {
                    UIManager.Instance.popErrorDlg("ui.confirmDla.confirm.sweepTicket is not enough");
                    return;
                }

            }
        // 发送扫荡前提全部具备
        startSweep();
    }

    // 发送扫荡十次请求
    private void startSweep()
    {
        // 获取所在城的id
        DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        // The level is read again from uiRootCtrl, so the request uses the screen's current
        // selection.
        lvData = uiRootCtrl.lvData;
        // 创建请求，参数是请求类
        HttpRequest req = HttpRequest.createInstance(typeof(MLevelOperation));
        req.HandleMessage = new RequestCallback(handleMessage); // 指定回调

        // 获取输出数据结构
        MLevelOperation data = req.RequestData as MLevelOperation;
        // 设置操作类型
        data.OpType = MLevelOperationConstants.SWEEP_TEN;
        // 设置所在的城的id
        data.CityId = city.Id_I;
        // 设置当前关卡id
        data.LevelId = lvData.Id_I;
        // 发送请求
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();

    }

    // 返回数据
    private void handleMessage(IRequest req)
    {
        MLevelOperation message = MessageUtil.getResponseData(req) as MLevelOperation;
        ILevel iLevel = FennoDexApplication.getSpecItem<ILevel>(lvData.RefId);
        Dictionary<int, Dictionary<string, object>> itemsListDic = new Dictionary<int, Dictionary<string, object>>();

        // Award[i-1] fills result key i, so the reply must carry 10 awards in sweep order.
        for (int i = 1; i <= 10; i++)
        {
            itemsListDic.Add(i, new Dictionary<string, object>());
            if(message.Award[i-1].BagProfile!=null)
            {
                K0Util.instance.updatePlayerData(message.Award[i-1].BagProfile);
            }

            // Each entry takes gold from its own award's first Res value, but exp is the same spec
            // KingdomExp for all ten entries.
            itemsListDic[i].Add("gold", message.Award[i - 1].Res[0]);
            itemsListDic[i].Add("exp", iLevel.KingdomExp);
            itemsListDic[i].Add("itemIdList", message.Award[i - 1].AwardIdList);
            K0Util.instance.updatePlayerData(message.Award[i - 1].BagProfile);
            K0Util.instance.updatePlayerData(message.Award[i - 1].PlayerProfile);
            K0Util.instance.updatePlayerDataList("HeroBagList", message.Award[i - 1].BagHeroList);
            K0Util.instance.updatePlayerDataList("HeroChipList", message.Award[i - 1].HeroChipList);
            K0Util.instance.updatePlayerDataList("EquipList", message.Award[i - 1].EquipList);
            K0Util.instance.updatePlayerDataList("EquipChipList", message.Award[i - 1].EquipChipList);
            K0Util.instance.updatePlayerDataList("GemList", message.Award[i - 1].GemList);
            K0Util.instance.updatePlayerDataList("MedicaList", message.Award[i - 1].MedicaList);
            K0Util.instance.updatePlayerDataList("PropList", message.Award[i - 1].PropList);
        }


        // 设置体力值
        if (message.PlayerProfile != null)
        {
            // The top-level profile is applied after the per-award profiles, so its power value is
            // what setPower shows.
            K0Util.instance.updatePlayerData(message.PlayerProfile);

            GameObject worldRoot = FennoDexApplication.Instance.Variables["WorldRoot"] as GameObject;
            WorldController worldCtrl = worldRoot.GetComponent<WorldController>();
            worldCtrl.uiWorldController.setPower();
        }

        // 城内关卡信息
        if (message.ResLevel != null)
        {
            K0Util.instance.updatePlayerData("WorldLevelList", message.ResLevel);
            uiRootCtrl.curChallenageTimes.text = message.ResLevel.ChallengeTimes.ToString();
        }

        // 扫荡券
        if (message.ResSweepTicket != null)
        {
            K0Util.instance.updatePlayerData("PropList", message.ResSweepTicket);
            uiRootCtrl.sweepTicket.text = message.ResSweepTicket.PropNum.ToString();
            // Reports ten prop-2 used, to match the ten tickets checked in onClick.
            TELROLIX.Native.GameDataStatistics.onUse("prop-2", 10);
        }

        if (message.ResHeroList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroList", message.ResHeroList);
        }

        K0Util.instance.checkMessageExtension(message);
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
        gameEvent.Param.Add("uiName", "UICombatSweep");
        gameEvent.Param.Add("bundleName", "World");
        gameEvent.Param.Add("param", itemsListDic);
        EventManager.Instance.pushEvent(gameEvent, FennoDexApplication.Instance.gameObject);
        // Hides the indicator shown in startSweep, after the result screen event has been pushed.
        UIManager.waiting.hide();
    }

}
