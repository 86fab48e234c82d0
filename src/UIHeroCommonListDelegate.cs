/*
 * Handles a click on one hero in the shared hero list. If a merge screen opened the list, the hero
 * goes to that screen; otherwise the global "heroList_click_type" value picks the action.
 * Depending on that type, the click opens the hero's detail screen, fills a dungeon, sets a world
 * team slot, or assigns the hero to a building bed. Other types record the hero for rebirth or
 * feeding, resurrect it in a guild battle, or revive it with an item. Server actions post a
 * request and show the waiting indicator; their handlers merge the response into the player-data
 * cache, refresh the affected controllers and hide the indicator. A type that matches no branch
 * does nothing.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Event;
using System.Collections.Generic;
using System;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using com.model.thrift;
using com.fennodex.framework.message.common;
using FennoDex.Util;
using FennoDex.Network.Http;

public class UIHeroCommonListDelegate : FennoDex.Delegate.UIDelegate
{

    /// <summary>
    /// Item controller of the clicked entry. Its uiRootCtrl is the list controller, whose showList,
    /// filter condition and building link drive the branches.
    /// </summary>
    public UIHeroCommonListItemController rootCtrl;
    /// <summary>
    /// Kept from the click so that handleBuildingHttpMessage can reach the same building item when
    /// the response arrives.
    /// </summary>
    private UIBuildingInfoItemController buildingItemCtrl;
    public void onClick(GameObject obj)
    {
        string type = (string)FennoDexApplication.Instance.Variables["heroList_click_type"];
        DHero heroData = rootCtrl.heroData;
        List<DHero> heroList = rootCtrl.uiRootCtrl.showList;
        // Item objects are named by their position in the list. That number goes to the detail
        // screen along with showList so the screen can page through the same list.
        int index = int.Parse(rootCtrl.gameObject.name);
        // A list opened by the merge screen hands the picked hero to it, which shows it when the
        // list closes.
        UIHeroChipItemInController devourCtrl = rootCtrl.uiRootCtrl.transData as UIHeroChipItemInController;
        if (devourCtrl != null)
        {
            devourCtrl.heroData2 = heroData;
            UIManager.Instance.popUI(1);
        }
        else if (type.Equals("MainBagHero"))
        {
            //打开详情
            GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            GameEvent tevent = LuaUtil.createGameEvent("Game.PopUI");
            
            LuaUtil.setGameEventParam(tevent, "uiName", "UIHeroInfo_now");
            LuaUtil.setGameEventParam(tevent, "bundleName", "Global");

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("heroData", heroData);
            param.Add("reason", "backpack");
            param.Add("showList", heroList);
            param.Add("index", index);
            LuaUtil.setGameEventParam(tevent, "param", param);

            EventManager.Instance.pushEvent(tevent, uiRoot); 
        }else if(type.Equals("DungeonHeroList")){
            // With the hero filter active, the click assigns the hero to the dungeon; with any
            // other filter it only opens the detail screen.
            if (rootCtrl.uiRootCtrl.heroBagCondition == UIHeroListController.HeroBagFiltCondition.HBFC_HERO)
            {
                //卸载当前英雄，装备新英雄
                string dungeonId = FennoDexApplication.Instance.Variables["current_dungeon_id"] as string;
                List<string> heroIds = new List<string>();
                heroIds.Add(heroData.Id_I);


                HttpRequest heroRequest = HttpRequest.createInstance(typeof(MDungeonOperation));
                heroRequest.HandleMessage = handleDungeonHttpMessage;
                MDungeonOperation rdata = heroRequest.RequestData as MDungeonOperation;

                // A non-empty DungeonId means the hero is already in a fight, so nothing is
                // posted.
                if (heroData.DungeonId != null && ! heroData.DungeonId.Equals(string.Empty))
                {
                    //该英雄已经在战斗中，请选择其他的
                    UIManager.Instance.popErrorDlg("error.client.dungeon.heroBusy");
                    return;
                }

                //检查并发副本数量
                DCity city = HomeController.getCity(false);
                // Refused once five fights are running; four running fights still let this one
                // through.
                if (city.FightDungeon.Count >= 5)
                {
                    UIManager.Instance.popErrorDlg("ui.dungeon.OverDungeonFight");
                    return;
                }
                
                rdata.OpType = MDungeonOperationConstants.FILL_DUNGEON;
                rdata.DungeonId = dungeonId;
                rdata.HeroIdList = heroIds;

                HttpTransport.Instance.post(heroRequest);
                UIManager.waiting.show();
            }
            else
            {
                //打开详情
                GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
                GameEvent tevent = LuaUtil.createGameEvent("Game.PopUI");

                LuaUtil.setGameEventParam(tevent, "uiName", "UIHeroInfo_now");
                LuaUtil.setGameEventParam(tevent, "bundleName", "Global");

                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("heroData", heroData);
                param.Add("reason", "backpack");
                param.Add("showList", heroList);
                param.Add("index", index);
                LuaUtil.setGameEventParam(tevent, "param", param);

                EventManager.Instance.pushEvent(tevent, uiRoot); 
            }
        }else if(type.Equals("WorldHeroList")){
            if (rootCtrl.uiRootCtrl.heroBagCondition == UIHeroListController.HeroBagFiltCondition.HBFC_HERO)
            {
				string scene=FennoDexApplication.Instance.Variables["current_scene"] as string;
				// A hero at zero HP or below cannot join a team while the scene is "world"; in
				// other scenes it passes.
				if(heroData.RemainHpPercent<=0 && scene.Equals("world")){
					UIManager.Instance.popErrorDlg("ui.confirm.name.the hero's hp is too low");
					return;
				}
                // The team dictionary maps slot numbers, as strings, to hero ids. It is created
                // and stored globally the first time it is needed.
                Dictionary<string ,string> team;
                if(FennoDexApplication.Instance.Variables.ContainsKey("team")){
                    team=FennoDexApplication.Instance.Variables["team"] as Dictionary<string, string>;
                    
                }else
                {
                    team = new Dictionary<string, string>();
                    LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "team", team);
                }
                // current_team_idx picks the slot. With index 2, the key "2" is overwritten if
                // already filled and added otherwise.
                int pos = ((int)FennoDexApplication.Instance.Variables["current_team_idx"]);
                string spos=pos.ToString();
               if(team!=null){
                    if (team.ContainsKey(spos))
                    {
                       //替换操作

                        team[spos] = heroData.Id_I;


                    }
                    else
                    {
                        team.Add(spos, heroData.Id_I);
                    }
               }
               // The team is stored back after the edit, and then the list closes.
               LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "team", team);
               UIManager.Instance.popUI(1);
            }else{
                GameEvent tvent = LuaUtil.createGameEvent("Game.PopUI");
                LuaUtil.setGameEventParam(tvent, "uiName", "UIHeroInfo_now");
                LuaUtil.setGameEventParam(tvent, "bundleName", "Global");
                Dictionary<string, object> tparam = new Dictionary<string, object>();
                tparam.Add("heroData", heroData);
                tparam.Add("reason", "backpack");
				tparam.Add("index", index);
                tparam.Add("showList", heroList);
                LuaUtil.setGameEventParam(tvent, "param", tparam);
                // This detail event is pushed to the application object rather than to HomeRoot.
                EventManager.Instance.pushEvent(tvent, FennoDexApplication.Instance.gameObject);
            }
        }else if (type.Equals("BuildingHeroList")) {
            // The building item that opened the list supplies the building position and the bed
            // index for the hero.
            buildingItemCtrl = rootCtrl.uiRootCtrl.buildingCtrl;
            DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
            //向服务器发送请求
            HttpRequest request = HttpRequest.createInstance(typeof(MHeroOperation));
            request.HandleMessage = handleBuildingHttpMessage;
            MHeroOperation rdata = request.RequestData as MHeroOperation;
            rdata.OpType = MHeroOperationConstants.HEROTOBUILDING;
            rdata.CityId = city.Id_I;
            rdata.Pos = buildingItemCtrl.uiRoot.buildingData.Position;
            rdata.ResHero = heroData;
            rdata.BedPos = buildingItemCtrl.bedIndex;
            HttpTransport.Instance.post(request);
            UIManager.waiting.show();
        }else if (type.Equals("RebirthHeroList")) {
            // Only heroes above level 5 may be chosen: level 6 is accepted, level 5 gets the
            // error.
            if (heroData.Level > 5)
            {
                LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "reBirthHero", heroData);
                UIManager.Instance.popUI(1);
            }
            else {
                UIManager.Instance.popErrorDlg("ui.rebirth.overlv5");
            }    
        }else if (type.Equals("FoodHeroList")) {
            // No server call is made; the pick is only stored in the global FoodHero variable
            // before the list closes.
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "FoodHero", heroData);
            UIManager.Instance.popUI(1);
        } else if (type.Equals("GuildBattleList")){
            // Only a hero with no HP left is resurrected; clicking a living hero returns silently.
            if (heroData.RemainHpPercent > 0)
            {
                return;
            }
            //向服务器发送请求
            HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));
            request.HandleMessage = handleGuildBattleHttpMessage;
            MGuildBattleOperation rdata = request.RequestData as MGuildBattleOperation;
            rdata.OpType = MGuildBattleOperationConstants.RESURRECTION_HERO;
            rdata.ResurrectionHeroRefId = heroData.Id_I;
            HttpTransport.Instance.post(request);
            UIManager.waiting.show();
        } else if (type.Equals("ReviveWildHero"))
        {
            // A value of 1 or more counts as already revived, so no item is spent.
            if (rootCtrl.heroData.RemainWildHpPercent >= 1)
            {
                UIManager.Instance.popErrorDlg("ui.food.hero has revived");
                return;
            }
            HttpRequest request = HttpRequest.createInstance(typeof(MUseItemEffect));
            request.HandleMessage = handleReviveWildHeroMessage;
            MUseItemEffect rdata = request.RequestData as MUseItemEffect;
            rdata.OpType = MUseItemEffectConstants.HERO_REVIVE;
            rdata.ItemId = "food-28"; //复活草
            rdata.HeroId = rootCtrl.heroData.Id_I;
            rdata.UseType = 1;   //主动
            HttpTransport.Instance.post(request);
            UIManager.waiting.show();
        }
    }



    /// <summary>
    /// Applies a guild-battle resurrection. Each non-null list in the consumed-award wrapper is
    /// merged into the cache of the same name, except BagHeroList, which goes into HeroBagList.
    /// Then the hero and guild member are updated, the effect plays and the hero is removed from
    /// the list.
    /// </summary>
    private void handleGuildBattleHttpMessage(IRequest req)
    {
        MGuildBattleOperation responseData = MessageUtil.getResponseData(req) as MGuildBattleOperation;

        AwardWrapper awardWrapper = responseData.ResConsumeAward;
        if (responseData.ResConsumeAward != null)
        {
            if (awardWrapper.EquipChipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipChipList", awardWrapper.EquipChipList);
            }
            if (awardWrapper.EquipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipList", awardWrapper.EquipList);
            }
            if (awardWrapper.GemList != null)
            {
                K0Util.instance.updatePlayerDataList("GemList", awardWrapper.GemList);
            }
            if (awardWrapper.MedicaList != null)
            {
                K0Util.instance.updatePlayerDataList("MedicaList", awardWrapper.MedicaList);
            }
            if (awardWrapper.PropList != null)
            {
                K0Util.instance.updatePlayerDataList("PropList", awardWrapper.PropList);
            }
            if (awardWrapper.BagHeroList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroBagList", awardWrapper.BagHeroList);
            }
            if (awardWrapper.HeroChipList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroChipList", awardWrapper.HeroChipList);
            }
            if (awardWrapper.FoodList != null)
            {
                K0Util.instance.updatePlayerDataList("FoodList", awardWrapper.FoodList);
            }
            if (awardWrapper.PlayerProfile != null)
            {
                K0Util.instance.updatePlayerData(awardWrapper.PlayerProfile);
            }
            if (awardWrapper.BagProfile != null)
            {
                K0Util.instance.updatePlayerData(awardWrapper.BagProfile);
            }
        }
        K0Util.instance.updatePlayerData("HeroList", responseData.ResHero);
        K0Util.instance.updatePlayerData(responseData.ResGuildMember); 
        rootCtrl.playeResurrectionEffect();
        rootCtrl.uiRootCtrl.removeHero(responseData.ResHero);

        K0Util.instance.checkMessageExtension(responseData);
        UIManager.waiting.hide();
    }

    /// <summary>
    /// Merges the returned hero list and dungeon. It then points the layer's scene controller, and
    /// each of its monsters keyed 1 to Count, at the merged dungeon before closing the list.
    /// </summary>
    private void handleDungeonHttpMessage(IRequest req)
    {
        MDungeonOperation responseData = MessageUtil.getResponseData(req) as MDungeonOperation;
        K0Util.instance.updatePlayerDataList("HeroList", responseData.ResHeroList);
        DDungeon dungeonData = K0Util.instance.updatePlayerData("DungeonList", responseData.ResDungeon) as DDungeon;
        //更新流程

        GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController controller = uiRoot.GetComponent<HomeController>();

        DungeonController dungeonCtrl = controller.underTable[dungeonData.Layer];
        dungeonCtrl.setData(dungeonData);
        for (int i = 0; i < dungeonCtrl.monsterTable.Count; i++)
        {
            dungeonCtrl.monsterTable[i + 1].dungeonData = dungeonData;
        }

        K0Util.instance.checkMessageExtension(responseData);
        UIManager.Instance.popUI(1);
        UIManager.waiting.hide();
    }


    /// <summary>
    /// Assigning a hero moves it out of the bag. The building, hero, city and kingdom are merged,
    /// the hero is removed from HeroBagList, and both the home screen and the building screen are
    /// refreshed.
    /// </summary>
    private void handleBuildingHttpMessage(IRequest req) {
        BuildingController buildingCtrl = buildingItemCtrl.uiRoot.buildingCtrl;

        MHeroOperation responseData = MessageUtil.getResponseData(req) as MHeroOperation;
        DCity city = responseData.ResCity;
        DHero heroData = responseData.ResHero;
        DBuilding building = responseData.ResBuilding;

        GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController controller = uiRoot.GetComponent<HomeController>();

        // Read before the merges. Its count bounds the loop that clears the mark flag on
        // buildingTable entries 0 to Count-1.
        List<DBuilding> thats = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;

        K0Util.instance.updatePlayerData("BuildingList", building);
        K0Util.instance.updatePlayerData("HeroList", heroData);
        K0Util.instance.removePlayerData("HeroBagList", heroData);
        K0Util.instance.updatePlayerData(city);
        K0Util.instance.updatePlayerData(responseData.ResKingdom);

        controller.setData(city);
        


        // Asks the building item to render the hero avatar when buildingInfo redraws it.
        buildingItemCtrl.isRendAvaotr = true;
        
        buildingItemCtrl.uiRoot.buildingInfo(building);


        controller.buildingTable[building.Position].setData(building);
        for (int i = 0; i <= thats.Count - 1; i++)
        {
            controller.buildingTable[i].mark = false;
        }

        K0Util.instance.checkMessageExtension(responseData);
        UIManager.waiting.hide();
        
        UIManager.Instance.popUI(1, false);
    }

    /// <summary>
    /// Handles the revive wild hero http message.
    /// </summary>
    /// <param name='req'>
    /// Req.
    /// </param>
    private void handleReviveWildHeroMessage(IRequest req)
    {
        // The revived hero and the spent food are merged into the cache. The item controller then
        // takes the returned hero before it plays the resurrection effect.
        MUseItemEffect responseData = MessageUtil.getResponseData(req) as MUseItemEffect;

        K0Util.instance.updatePlayerData("HeroList", responseData.ResHero);
        K0Util.instance.updatePlayerData("FoodList", responseData.ResFood);

        K0Util.instance.checkMessageExtension(responseData);

        rootCtrl.uiRootCtrl.removeHero(responseData.ResHero);
        UIManager.waiting.hide();
        rootCtrl.heroData = responseData.ResHero;
        rootCtrl.playeResurrectionEffect();
    }
}
