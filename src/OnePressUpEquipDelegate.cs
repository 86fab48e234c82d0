/*
 * Upgrades an equipment item by one step through the server. onClick reads the next level-up spec
 * and finds the gem it consumes. It checks the level cap, gem stock, gold, and the player and hero
 * level limits in that order, showing an error for the first failed check. Only if all pass does
 * it post an EQUIP_UP_FOR_ONEPRESSS request. handleHttpMessage merges the returned gems, profile,
 * hero or equipment, and city into shared data, then refreshes the detail view.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;
using FennoDex.UI;
using com.model.thrift.@global;

public class OnePressUpEquipDelegate : UIDelegate {
	public GameObject uiRoot;
	private UIEquipDetailController rootCtrl;

	public void onClick(GameObject obj) {
		rootCtrl = uiRoot.GetComponent<UIEquipDetailController>();
		DGlobalProfile gp = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		DEquip equipData = rootCtrl.equipData;
		IEquip equipInfo = FennoDexApplication.getSpecItem<IEquip>(equipData.RefId);
		// Quality adds EquipQualityLimit levels per step. For example, Level 5, Quality 2 and a
		// limit of 10 give 25, so the spec entry read below is "26".
		int equipLevel = equipData.Level + gp.EquipQualityLimit * equipData.Quality;
		List<DGem> gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
		IEquipLevelUp equipLevelUpInfo = FennoDexApplication.getSpecItem<IEquipLevelUp>((equipLevel+1).ToString());
		int[] gold = equipLevelUpInfo.ReinforcementPrice;
		string[] consumeProp = equipLevelUpInfo.ConsumeProp;
		int gemNum = 0;
		DGem requireGem = null;
		// Each non-"null" entry has the form id X count. A later entry overwrites gemNum, and
		// requireGem keeps the last gem found in the player's list.
		for (int i=0; i<consumeProp.Length; i++) {//宝石
			if (!consumeProp[i].Equals("null")) {
				string[] tempStr = consumeProp[i].Split('X');
				string requireId = tempStr[0];
				gemNum = int.Parse(tempStr[1]);
				IGem gemInfo = FennoDexApplication.getSpecItem<IGem>(requireId);
				for (int j=0; j<gemList.Count; j++) {
					if (gemList[j].RefId.Equals(gemInfo.Id)) {
						requireGem = gemList[j];
						break;
					}
				}
			}
		}
		if (equipLevel >= equipInfo.ReinforcementUpMax) {//不能超过强化上限
			UIManager.Instance.popErrorDlg("ui.equipLv.not.more.than.upLimit");
		} else if (requireGem == null) {
			UIManager.Instance.popErrorDlg("ui.have.no.this.gem");
		} else if (requireGem.GemNum < gemNum) {
			UIManager.Instance.popErrorDlg("ui.have.no.enough.this.gem");
		} else if (playerData.CurRes[0] < gold[0]) {
			UIManager.Instance.popErrorDlg("ui.have.no.enough.up.gold");
		} else if (equipLevel >= playerData.Level_K) {//不能超过玩家等级
			UIManager.Instance.popErrorDlg("ui.equipLv.not.more.than.player");
		} else if (equipLevel >= rootCtrl.heroData.Level) {//不能超过英雄等级
			UIManager.Instance.popErrorDlg("ui.equipLv.not.more.than.hero");
		} else {
			DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;
			DBag bagData = FennoDexApplication.Instance.Variables["DBag"] as DBag;
			HttpRequest hrq=HttpRequest.createInstance(typeof(MEquipOperation));
			hrq.HandleMessage = handleHttpMessage;
			MEquipOperation data=hrq.RequestData as MEquipOperation;
			data.OpType = MEquipOperationConstants.EQUIP_UP_FOR_ONEPRESSS;
			data.ResEquip = rootCtrl.equipData;
			data.CityId = cityData.Id_I;
			data.BagId = bagData.Id_I;
			data.HeroId = rootCtrl.equipData.HeroId;
			HttpTransport.Instance.post(hrq);
			UIManager.waiting.show();
		}
	}

	private void handleHttpMessage(IRequest req) {
		MEquipOperation resData=MessageUtil.getResponseData(req) as MEquipOperation;
		if (resData.ResGemList != null) {
			K0Util.instance.updatePlayerDataList("GemList",resData.ResGemList);
			List<DGem> gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
			// Any gem still in the local list but absent from the reply is removed, so used-up
			// gems leave the shared list.
			for (int i=0; i<gemList.Count; i++) {
				if (!resData.ResGemList.Contains(gemList[i])) {
					K0Util.instance.removePlayerData("GemList",gemList[i]);
				}
			}
		}
		if (resData.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData(resData.ResPlayerProfile);
			Transform mainUI = UIManager.Instance.uiMainAttach.FindChild("MainUI");
			UIMainController mainctrl = mainUI.GetComponent<UIMainController>();
			mainctrl.updateRes();
		}
		// A returned hero means the equipment is worn. The hero is stored, and the controller's
		// equipment is swapped for the matching copy found by Id_I.
		if (resData.ResHero != null) {//装备是已经穿上的
			K0Util.instance.updatePlayerData("HeroList",resData.ResHero);
			rootCtrl.heroData = resData.ResHero;
			for (int i=0; i<resData.ResHero.Equip.Count; i++) {
				if (resData.ResHero.Equip[i].Id_I.Equals(rootCtrl.equipData.Id_I)) {
					rootCtrl.equipData = resData.ResHero.Equip[i];
					break;
				}
			}
		}
		if (resData.ResHero == null) {//装备是没有穿上的
			K0Util.instance.updatePlayerData("EquipList",resData.ResEquip);
		}
		K0Util.instance.updatePlayerData(resData.ResCity);
		UIMainController.Instance.SetGoldAndDiamondAndFriend();
		K0Util.instance.checkMessageExtension(resData);
		UIManager.waiting.hide();
		// These refreshes run after all data has been stored, so the view shows the new level and
		// attributes.
		rootCtrl.showAttribute();//属性
		rootCtrl.refreshIconLv();//强化等级
		rootCtrl.refreshButton();
		rootCtrl.setEquipIconQhLvAnimator();
		rootCtrl.setEquipOneAttributeAnimator();
		rootCtrl.refreshRemind();
		rootCtrl.refreshEquipNameColor();
	}
}
