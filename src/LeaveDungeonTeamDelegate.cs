/*
 * Removes a hero from its dungeon team. onClick takes the hero from a hero-info controller on
 * uiRoot or, if there is none, from the underground controller's table. It looks up the hero's
 * dungeon in the shared DungeonList and posts a LEAVE_DUNGEON_TEAM request only when that dungeon
 * is not fighting. handleMessage stores the returned dungeon and hero, then refreshes the home
 * dungeon layer and whichever controller started the action.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;
using FennoDex.UI;

public class LeaveDungeonTeamDelegate: UIDelegate{
	public GameObject uiRoot;

	/// <summary>
	/// Both controllers are kept in fields because handleMessage reads them when the reply arrives.
	/// </summary>
	private UIHeroInfoController ctrl;
	private UIUndergroundInfoController underCtrl;
	private DHero heroData;
	private DDungeon dungeonData;
	private string dungeonHeroName;


	public void onClick(GameObject obj)
	{
		ctrl = uiRoot.GetComponent<UIHeroInfoController>();
		if (ctrl == null) {
            // The clicked object's parent name is a 1-based slot number, so "1" reads entry 0 of
            // heroDataTable. int.Parse throws on a non-numeric name.
            dungeonHeroName = obj.transform.parent.name;
            underCtrl = uiRoot.GetComponent<UIUndergroundInfoController>();
            if (underCtrl.data.FightState != 0 || underCtrl.heroDataTable.Count == 0) { 
                return; 
            }
			heroData = underCtrl.heroDataTable[int.Parse(dungeonHeroName) - 1].data;
		} else {
			heroData = ctrl.HeroData;
		}
        // A DungeonId of "null" or empty means the hero is in no dungeon, which leads to the error
        // dialog below.
        if (!heroData.DungeonId.Equals("null") && !heroData.DungeonId.Equals(string.Empty)) {
            List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
            dungeonData = null;
            foreach (DDungeon dungeonList_i in dungeonList) {
				if (dungeonList_i.Id_I.Equals(heroData.DungeonId)) {
					dungeonData = dungeonList_i;
					break;
				}
			}
            if (dungeonData == null) {
                return;
            }
            // The request is sent only for FightState 0. Any other value shows a confirm dialog
            // instead.
            if (dungeonData.FightState == 0) {
                HttpRequest hrq = HttpRequest.createInstance(typeof(MDungeonOperation));
                hrq.HandleMessage = handleMessage;
                MDungeonOperation data = hrq.RequestData as MDungeonOperation;
                data.OpType = MDungeonOperationConstants.LEAVE_DUNGEON_TEAM;
                data.DungeonId = dungeonData.Id_I;
                data.HeroId = heroData.Id_I;
                HttpTransport.Instance.post(hrq);
                UIManager.waiting.show();
            } else {
				UIManager.Instance.popConfirmDlg("ui.hero.Fight.In.Dungeons", null, null, "CommonConfirm-2");
			}
        } else {
            UIManager.Instance.popErrorDlg("ui.confirm.error.hero.not.in.dungeon");
        }
	}
	
	private void handleMessage(IRequest req) {
		MDungeonOperation resData = MessageUtil.getResponseData(req) as MDungeonOperation;
        if (resData.ResDungeon != null) {
            DDungeon dungeonData = resData.ResDungeon;
            K0Util.instance.updatePlayerData("DungeonList", resData.ResDungeon);
            GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            HomeController homeCtrl = homeRoot.GetComponent<HomeController>();
            // The layer's monster entries are addressed by i+1, so keys 1 through Count each
            // receive the new dungeon data.
            homeCtrl.underTable[dungeonData.Layer].setData(dungeonData);
            for (int i=0; i<homeCtrl.underTable[dungeonData.Layer].monsterTable.Count; i++) {
                homeCtrl.underTable[dungeonData.Layer].monsterTable[i+1].dungeonData = dungeonData;
            }
        }
        if (resData.ResHero != null) {
            K0Util.instance.updatePlayerData("HeroList", resData.ResHero);
        }
		K0Util.instance.checkMessageExtension(resData);
		UIManager.waiting.hide();
		// Closes the top UI only when the hero info view was opened from a dungeon click.
		if (ctrl != null && ctrl.isDungeonClick == true) {
			UIManager.Instance.popUI(1,false);
		}
		if (underCtrl != null) {
			underCtrl.dungeonInfo(resData.ResDungeon);
		}
	}
}
