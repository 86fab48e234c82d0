/*
 * Checks whether the level selected in the combat level screen can be swept once and, if so, posts
 * a SWEEP_ONE request. onClick stores the level in lvData, which startSweep and handleMessage both
 * read later. The checks run in order: stars, challenge times, power, then sweep tickets. The
 * first failure shows its error and stops. The reply updates player state, labels and item lists,
 * then opens the UICombatSweep result screen.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.message.thrift.battle;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using System.Collections.Generic;

public class CombatSweepOneDelegate : UIDelegate
{
    public UICombatLevelsController uiRootCtrl;

    private DLevel lvData;

    public void onClick(GameObject obj)
    {
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        DVip playerVip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        lvData = uiRootCtrl.lvData;
        ILevel ilevel = FennoDexApplication.getSpecItem<ILevel>(lvData.RefId);
        // VIP level 10 or higher skips the star rule. Below 10 the level needs 3 stars, so VIP 9
        // with 2 stars is refused.
        if (playerVip.VipLevel < 10)
        {
            if (lvData.Star < 3)
            {
                UIManager.Instance.popErrorDlg("ui.confirmDlg.error.level star is not enough");
                return;
            }              
        }

        // 检测挑战次数是否大于0
        if (lvData.ChallengeTimes <= 0)
        {
            UIManager.Instance.popErrorDlg("ui.confirmDlg.error.challengeTimes is not enough");
            return;
        }

        // 检测是否体力值不足
        if (playerProfile.CurPower < ilevel.Ap)
        {
            UIManager.Instance.popErrorDlg("ui.confirmDlg.error.power is not enough");
            return;
        }

        // 检测是否扫荡卷不足
        if (LuaUtil.getItemNumInBag("prop-2") <= 0)
        {
            UIManager.Instance.popErrorDlg("ui.confirmDla.confirm.sweepTicket is not enough");
            return;
        }

        // 发送扫荡前提全部具备
        startSweep();
    }

    // 发送扫荡一次请求
    private void startSweep()
    {
        // 获取所在城的id
        DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;

        // 创建请求，参数是请求类
        HttpRequest req = HttpRequest.createInstance(typeof(MLevelOperation));
        req.HandleMessage = new RequestCallback(handleMessage); // 指定回调

        // 获取输出数据结构
        MLevelOperation data = req.RequestData as MLevelOperation;
        // 设置操作类型
        data.OpType = MLevelOperationConstants.SWEEP_ONE;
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
        // Results are keyed by sweep number. A single sweep fills only key 1, the same shape the
        // ten-sweep delegate fills for keys 1 to 10.
        Dictionary<int, Dictionary<string, object>> itemsListDic = new Dictionary<int, Dictionary<string, object>>();
        itemsListDic.Add(1, new Dictionary<string, object>());
        // Award[0] is read without a guard, so the reply must carry at least one award.
        if (message.Award[0].BagProfile != null)
        {
            K0Util.instance.updatePlayerData(message.Award[0].BagProfile);
        }

        // 设置体力值
        if (message.PlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(message.PlayerProfile);

            GameObject worldRoot = FennoDexApplication.Instance.Variables["WorldRoot"] as GameObject;
            WorldController worldCtrl = worldRoot.GetComponent<WorldController>();
            worldCtrl.uiWorldController.setPower();
        }

        // 城内关卡信息
        if (message.ResLevel != null)
        {
            K0Util.instance.updatePlayerData("WorldLevelList", message.ResLevel);
            // The challenge label shows the server's remaining count.
            uiRootCtrl.curChallenageTimes.text = message.ResLevel.ChallengeTimes.ToString();
        }

        // 扫荡券
        if (message.ResSweepTicket != null)
        {
            K0Util.instance.updatePlayerData("PropList", message.ResSweepTicket);
            uiRootCtrl.sweepTicket.text = message.ResSweepTicket.PropNum.ToString();
            TELROLIX.Native.GameDataStatistics.onUse("prop-2", 1);
        }

        if (message.ResHeroList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroList", message.ResHeroList);
        }

        ILevel iLevel = FennoDexApplication.getSpecItem<ILevel>(lvData.RefId);
        // Gold is the first Res entry of the award. Exp is the spec's KingdomExp, not a server
        // value.
        itemsListDic[1].Add("gold", message.Award[0].Res[0]);
        itemsListDic[1].Add("exp", iLevel.KingdomExp);
        itemsListDic[1].Add("itemIdList", message.Award[0].AwardIdList);
        // The award's bag profile, player profile and item lists are applied again here, along
        // with the list updates that follow.
        K0Util.instance.updatePlayerData(message.Award[0].BagProfile);
        K0Util.instance.updatePlayerData(message.PlayerProfile);
        K0Util.instance.updatePlayerDataList("HeroBagList", message.Award[0].BagHeroList);
        K0Util.instance.updatePlayerDataList("HeroChipList", message.Award[0].HeroChipList);
        K0Util.instance.updatePlayerDataList("EquipList", message.Award[0].EquipList);
        K0Util.instance.updatePlayerDataList("EquipChipList", message.Award[0].EquipChipList);
        K0Util.instance.updatePlayerDataList("GemList", message.Award[0].GemList);
        K0Util.instance.updatePlayerDataList("MedicaList", message.Award[0].MedicaList);
        K0Util.instance.updatePlayerDataList("PropList", message.Award[0].PropList);
        K0Util.instance.checkMessageExtension(message);
        //弹出扫荡界面
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
        gameEvent.Param.Add("uiName", "UICombatSweep");
        gameEvent.Param.Add("bundleName", "World");
        gameEvent.Param.Add("param", itemsListDic);
        EventManager.Instance.pushEvent(gameEvent, FennoDexApplication.Instance.gameObject);
        // Hides the indicator shown in startSweep.
        UIManager.waiting.hide();
    }

}
