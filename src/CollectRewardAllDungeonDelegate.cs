/*
 * Collects the rewards of every dungeon in state 2 with one COLLECT_REWARD request, then rebuilds
 * those dungeons from the reply. onClick refills dungeonIdList, and the handler reads that list's
 * count. This ties each reply to the most recent click. The handler updates the profile, city,
 * coin label, equipment, chips and heroes before it resets each dungeon's box, heroes and
 * monsters.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using UnityEngine;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;
public class CollectRewardAllDungeonDelegate : UIDelegate
{
    public Dictionary<int, List<string>> collectAward { get; set; }
    public List<string> collectAwardIdList { get; set; }
    private object c;
    private DungeonController dungeonCtrl;
    private List<string> dungeonIdList = new List<string>();
    public void onClick(GameObject obj)
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MDungeonOperation));
        req.HandleMessage = new RequestCallback(handleHttpMessage);

        MDungeonOperation data = req.RequestData as MDungeonOperation;
        data.OpType = MDungeonOperationConstants.COLLECT_REWARD;

        DCity city = HomeController.getCity(false);
        List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
        // Cleared on every click so no ids carry over from the previous request.
        dungeonIdList.Clear();
        foreach (DDungeon dungeon in dungeonList)
        {
            // Only dungeons whose FightState is 2 are included in the collect request.
            if (dungeon.FightState == 2)
            {
                dungeonIdList.Add(dungeon.Id_I);
            }
        }

        data.DungeonIdList = dungeonIdList;
        data.CityId = city.Id_I;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest request)
    {
        MDungeonOperation message = MessageUtil.getResponseData(request) as MDungeonOperation;

        List<DDungeon> dungeonList = message.ResDungeonList;

        if (message.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(message.ResPlayerProfile);
        }
        // 更新玩家数据
        if (message.ResCity != null)
        {
            K0Util.instance.updatePlayerData(message.ResCity);
        }

        //更新主界面铜币显示
        GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController ctrl = homeRoot.GetComponent<HomeController>();
        UIMainController mainCtrl = ctrl.mainUIObject.GetComponent<UIMainController>();
        // The coin label is refreshed with ResPlayerProfile even when that field was null and
        // skipped above.
        mainCtrl.updateCoinLabel(message.ResPlayerProfile);

        if (message.Award.EquipChipList != null)
        {
            K0Util.instance.updatePlayerDataList("EquipChipList", message.Award.EquipChipList);
        }

        if (message.Award.EquipList != null)
        {
            K0Util.instance.updatePlayerDataList("EquipList", message.Award.EquipList);
        }

        if (message.ResHeroList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroList", message.ResHeroList);
        }

        // Index i pairs the i-th sent id with ResDungeonList[i]. The reply list must therefore be
        // in the same order and be at least as long as dungeonIdList.
        for (int i = 0; i <= dungeonIdList.Count - 1; i++)
        {
            // underTable is indexed by the dungeon's Layer to find the controller that draws that
            // floor.
            DungeonController dungeonCtrl = ctrl.underTable[dungeonList[i].Layer];
            DDungeon ddungeon = (DDungeon)K0Util.instance.updatePlayerData("DungeonList", dungeonList[i]);
            // The box anchor path uses the controller's data from before setData runs. MonsterIdx
            // 0 resolves "m-1/walk1/jinbiAnchor".
            dungeonCtrl.boxTrans = dungeonCtrl.monsterRoot.FindChild("m-" + (dungeonCtrl.data.MonsterIdx + 1) + "").FindChild("walk1").FindChild("jinbiAnchor");
            dungeonCtrl.destoryBox();
            dungeonCtrl.clearHero();
            if (message.AwardList != null)
            {
                // Data is re-bound only when the reply carries AwardList, but box and hero cleanup
                // above always happens.
                dungeonCtrl.setData(ddungeon);
            }
            // The loop reads monsterTable keys 1 through Count and points each monster at the
            // updated dungeon record.
            for (int j = 0; j < ctrl.underTable[dungeonList[i].Layer].monsterTable.Count; j++)
            {
                ctrl.underTable[dungeonList[i].Layer].monsterTable[j + 1].dungeonData = ddungeon;
            }
        }

        K0Util.instance.checkMessageExtension(message);
        UIManager.waiting.hide();
    }
}
