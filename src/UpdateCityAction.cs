/*
 * Refreshes the home city from the server on a timer and applies the reply across cached data and
 * scene objects. execute captures the HomeController. Each handleInvoke posts a city UPDATE
 * carrying the city and player ids plus the layer and mark of every cached dungeon, runs the base
 * timing step, and queues another Game.UpdateCity event with delay "5" for that controller.
 * handleHttpMessage drops replies for a different player, then updates profile, city, dungeons,
 * awards, shop, carriage, buildings, kingdom and the main UI. Last, kingTitle checks whether the
 * current king title has expired.
 */
using System.Collections.Generic;

using UnityEngine;

using com.message.thrift.city;
using com.model.thrift.game;

using TELROLIX.Native;

using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using FennoDex.Util;

public class UpdateCityAction : TimingAction {
    /// <summary>
    /// Set only from the event's cityCtrl parameter; while it is null no request is sent and no
    /// follow-up event is queued.
    /// </summary>
    private HomeController cityCtrl;
    private List<DDungeon> dl;
    private UILabel mLbal;

    public override void execute(IEvent e) {
        base.execute(e);
        object value = null;
        if (e.Param.TryGetValue("cityCtrl",out value)) {
            cityCtrl = (HomeController)value;
        }
    }

    protected override void handleInvoke() {    // 刷新周期性数据
        if (cityCtrl != null) {
            HttpRequest request = HttpRequest.createInstance(typeof(MCityOperation));
            request.HandleMessage = handleHttpMessage;
            MCityOperation data = request.RequestData as MCityOperation;
            data.OpType = MCityOperationConstants.UPDATE;

			// isFriendHome must be set to a bool; a missing key or null throws. In a friend's home
			// no request is sent; the action stays unfinished, so its timer fires again after the
			// delay.
			bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
			if (isFriendHome) {
				return;
			}
			DPlayerProfile profile = HomeController.getPlayerProfile(isFriendHome);
			DCity city = HomeController.getCity(isFriendHome);

            data.Id = city.Id_I;
            data.PlayerId = profile.Id_I;
            
            #region 管卡
            dl = HomeController.getDungeonList(isFriendHome);
            List<int> Dlayer = new List<int>(); //记录管卡层数（用于刷新管卡属性）
            List<long> Dmark = new List<long>(); // 记录mark（判断管卡是否发生变化）
            // The two lists run parallel to the cached dungeon list: entry i of Layer and of Mark
            // both describe dl[i], so three dungeons give three layers and three marks in the same
            // order.
            for (int i = 0; i <= dl.Count - 1;i++ ) {
                DDungeon temp = dl[i];
                int curLayer = temp.Layer;
                long curMark = temp.Mark;
                Dlayer.Add(curLayer);
                Dmark.Add(curMark);
            }
            data.Layer = Dlayer;
            data.Mark = Dmark;
            #endregion
            HttpTransport.Instance.post(request);
        }
       
        // The next Game.UpdateCity event is queued only on this path and only when a controller is
        // set.
        base.handleInvoke();        // 刷新缓冲时间
        GameEvent event1 = LuaUtil.createGameEvent("Game.UpdateCity");
        LuaUtil.setGameEventParam(event1, "cityCtrl", cityCtrl);
        LuaUtil.setGameEventParam(event1, "delay", "5");  // 刷新周期性数据
        if (cityCtrl != null) {
            EventManager.Instance.pushEvent(event1, cityCtrl.gameObject);
        }
    }

    private void handleHttpMessage(IRequest req) {
        MCityOperation res = MessageUtil.getResponseData(req) as MCityOperation;
		// isFriendHome is read again when the reply arrives, so it reflects the current home, not
		// the one the request was sent from.
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		DPlayerProfile oldLocalProfile = HomeController.getPlayerProfile(isFriendHome);
		// A reply whose player id differs from the locally stored profile is ignored entirely,
		// leaving all caches and UI untouched.
		if (oldLocalProfile.Id_I != res.PlayerProfile.Id_I) {
			return;
		}
		if(isFriendHome){
			FennoDexApplication.Instance.Variables["F-DPlayerProfile"] = res.PlayerProfile;
		} else {
			// 修复城堡界面更新时会出现人物升级动画
			if (res.PlayerProfile.Level_K > oldLocalProfile.Level_K) {
				// The level comparison uses the old stored profile, so it must come before
				// updatePlayerData below replaces that profile.
				NativeCaller.submitLoginGameRole("3");
				GameDataStatistics.setLevel(res.PlayerProfile.Level_K);
			}
			K0Util.instance.updatePlayerData(res.PlayerProfile);
			K0Util.instance.updatePlayerData(res.GlobalProfile);
		}

		// updatePlayerData returns the stored city object, which is then pushed into the
		// controller.
		DCity city = (DCity)K0Util.instance.updatePlayerData(res.ResCity);
		cityCtrl.setData(city);
		if (!isFriendHome) {
			cityCtrl.gameGuider.updateGuideContent();
		}
        // 更新管卡
		List<DDungeon> resDungeonlist = res.ResDungeonList;
		if (isFriendHome) {
			K0Util.instance.updatePlayerDataList("F-DungeonList", resDungeonlist);
		}else {
			K0Util.instance.updatePlayerDataList("DungeonList", resDungeonlist);
		}

        if (resDungeonlist != null && !isFriendHome)
        {
			// 先更新缓存管卡，再更新管卡界面
			K0Util.instance.updatePlayerDataList("DungeonList", resDungeonlist);
            if (resDungeonlist != null) {// 解决新号进入游戏后点击收集时金币和经验显示不正确的问题
                for (int i = 0; i <= resDungeonlist.Count - 1; i++) {
                    DDungeon temp = resDungeonlist[i];
                    if (cityCtrl != null)
                    {
                        cityCtrl.underTable[temp.Layer].setData(temp);
                    }
					if (res.Award != null && res.MinuteDungeonAwardIdList != null) {   // 修复如果在2.5～3分钟的时候刷新界面会导致管卡商品信息回滚到3分钟前信息的BUG
                        HomeMonsterController hmCtrl = cityCtrl.underTable[temp.Layer].monsterTable[1];

                        // 修复位置错误
                        cityCtrl.underTable[temp.Layer].boxTrans = cityCtrl.underTable[temp.Layer].dropAnchor;

                        // Award lists are applied only when the award and the per-minute award-id
                        // map are both present and the map holds this dungeon's layer; with
                        // several such layers the same lists are stored once per layer.
                        if (res.MinuteDungeonAwardIdList.ContainsKey(temp.Layer)) {
							cityCtrl.underTable[temp.Layer].minuteAwardIdList = res.MinuteDungeonAwardIdList[temp.Layer];
							//更新玩家数据
							if (res.Award.EquipChipList != null) {
								K0Util.instance.updatePlayerDataList("EquipChipList", res.Award.EquipChipList);
							}
							if (res.Award.EquipList != null) {
								K0Util.instance.updatePlayerDataList("EquipList", res.Award.EquipList);
							}
							if (res.Award.GemList != null) {
								K0Util.instance.updatePlayerDataList("GemList", res.Award.GemList);
							}
							if (res.Award.MedicaList != null) {
								K0Util.instance.updatePlayerDataList("MedicaList", res.Award.MedicaList);
							}
							if (res.Award.PropList != null) {
								K0Util.instance.updatePlayerDataList("PropList", res.Award.PropList);
							}
							if (res.Award.BagHeroList != null) {
								K0Util.instance.updatePlayerDataList("HeroBagList", res.Award.BagHeroList);
							}
							if (res.ResHeroList != null) {
								K0Util.instance.updatePlayerDataList("HeroList", res.ResHeroList);
							}
						}
					}
                    // A dungeon flagged RefreshBox gets BoxNum boxes created on its layer's
                    // controller.
                    if (temp.RefreshBox) {
						DungeonController dctrl = cityCtrl.underTable[temp.Layer];
						dctrl.creatBox(temp.BoxNum);
					}
					// monsterTable is read from key 1 upward: with a Count of 3 the loop sets
					// dungeonData on entries 1, 2 and 3.
					for (int j = 0; j < cityCtrl.underTable[temp.Layer].monsterTable.Count; j++) {
						cityCtrl.underTable[temp.Layer].monsterTable[j + 1].dungeonData = temp;
					}
                    UIMainController.Instance.setDungeonBossCome();
                }

            }
        }
		if (res.ResShop != null) {
			K0Util.instance.updatePlayerData(res.ResShop);
			if (FennoDexApplication.Instance.Variables.ContainsKey("shopUI")) {
				GameObject shopUIObj = FennoDexApplication.Instance.Variables["shopUI"] as GameObject;
				if (shopUIObj != null) {
					UIShopController shopCtrl = shopUIObj.GetComponent<UIShopController>();
					// An open shop UI registered under shopUI is rebuilt only when IsRefresh is 2;
					// other values just update the cached shop data.
					if (res.ResShop.IsRefresh == 2) {
						shopCtrl.refreshShop(shopCtrl.type);
					}
				}
			}
		}
		// The carriage state follows the kingdom season only when a carriage object exists as the
		// first child.
		if (res.KingdomSeason != null && cityCtrl.carriage.transform.childCount != 0) {
			CarriageController carriage = cityCtrl.carriage.transform.GetChild(0).GetComponent<CarriageController>();
			carriage.changeState (res.KingdomSeason);
		}
		// Buildings come from the cached list for the current home, not from the reply, and each
		// is placed by its Position.
		List<DBuilding> buildL = HomeController.getBuildingList(isFriendHome);
        
        foreach (DBuilding building in buildL) {
			cityCtrl.buildingTable[building.Position].setData(building);
        }
        
		if (res.ResKingdom!= null) {
			K0Util.instance.updatePlayerData(res.ResKingdom);
		}
		
		UIMainController uiMainController = cityCtrl.mainUIObject.GetComponent<UIMainController>();
		uiMainController.updateCoinLabel(res.PlayerProfile);   // 强制更新金钱
        uiMainController.initSignIconMark();
        uiMainController.judgeHolidyActivity();//判断是否目前有活动

        // kingTitle runs after the kingdom data from this reply has been stored.
        K0Util.instance.checkMessageExtension(res);
        kingTitle();
    }

    private void kingTitle() {
        DKingdom kingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        // A title with an empty name is skipped, and a title whose spec Day is -1 is never checked
        // for expiry.
        if (!string.IsNullOrEmpty(kingdom.CurTitle)) {
            com.model.bean.game.spec.IKingTitle curKingTitle = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IKingTitle>(kingdom.CurTitle);
            if (curKingTitle.Day != -1) {
                long endTime = bag.HaveTitleList[kingdom.CurTitle];
                // The title has expired once the global time passes its end time: with an end of
                // 1000, a time of 1001 sends KING_TITLE_TIME_END while 1000 does not.
                if (FennoDexApplication.Instance.getGlobalTime() - endTime > 0) {
                    HttpRequest request = HttpRequest.createInstance(typeof(MKingdomOperation));
                    request.HandleMessage = titleHandleHttpMessage;
                    MKingdomOperation data = request.RequestData as MKingdomOperation;
                    data.OpType = MKingdomOperationConstants.KING_TITLE_TIME_END;
                    HttpTransport.Instance.post(request);
                }
            }

        }

    }

    private void titleHandleHttpMessage(IRequest req) {
        MKingdomOperation res = MessageUtil.getResponseData(req) as MKingdomOperation;
        // The expiry reply replaces the cached bag and kingdom.
        K0Util.instance.updatePlayerData(res.ResBag);
        K0Util.instance.updatePlayerData(res.ResKingdom);
        K0Util.instance.checkMessageExtension(res);
    }
}
