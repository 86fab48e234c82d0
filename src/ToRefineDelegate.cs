/*
 * Sends an equipment quality-up request and applies the server's answer. onClick checks locally
 * that a prop is chosen, that enough of it is held, and that the first resource covers the first
 * price from Reinforcement. It then posts MEquipOperation and disables the strengthen button.
 * handleHttpMessage merges the returned data into stored player data, drops gems and props no
 * longer returned, and updates the refine screen and main UI.
 */
using System;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;

using com.model.thrift.game;
using com.message.thrift.city;

public class ToRefineDelegate : UIDelegate
{
    public GameObject uiRoot;

    private UIEquipRefineController ctrl;
	
    public void onClick(GameObject obj)
    {
		ctrl = uiRoot.GetComponent<UIEquipRefineController>();
		DEquip equipData  = ctrl.equipData;
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		com.model.thrift.@global.DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as com.model.thrift.@global.DGlobalProfile;
		com.model.bean.game.spec.IHero heroData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(ctrl.heroData.RefId);
		int curLevel = equipData.Level + globalProfile.EquipQualityLimit*equipData.Quality;		
		int[] conditions = Reinforcement.Instance.getQualityPrice(equipData);
		if(ctrl.prop == null)
		{
			UIManager.Instance.popErrorDlg("ui.have.no.this.prop");
			return;
		}
		if (ctrl.prop.PropNum < ctrl.propNum)
		{
			UIManager.Instance.popErrorDlg("ui.have.no.enough.this.prop");
			return;
		}
		// Only CurRes[0] against conditions[0] is checked here; other price entries are not
		// compared.
		if(playerProfile.CurRes[0] < conditions[0])
		{	
			UIManager.Instance.popErrorDlg("ui.have.no.enough.refine.gold");
			return;
		}

		DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		DBag bag  = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		HttpRequest request = HttpRequest.createInstance(typeof(MEquipOperation));
		request.HandleMessage = handleHttpMessage;
		MEquipOperation c2sinfo = request.RequestData as MEquipOperation;
		c2sinfo.OpType= MEquipOperationConstants.EQUIP_QUALITY_UP;
		c2sinfo.ResEquip = ctrl.equipData;
		c2sinfo.CityId = city.Id_I;
		c2sinfo.BagId = bag.Id_I;
		c2sinfo.HeroId = ctrl.equipData.HeroId;
		HttpTransport.Instance.post(request);	
		UIManager.waiting.show();
		ctrl.canStrengthen.GetComponent<UIButton>().isEnabled =false;
    }

	private void handleHttpMessage(IRequest req)
	{
		MEquipOperation response = MessageUtil.getResponseData(req) as MEquipOperation;
		if(response.ResGemList != null)
		{
			K0Util.instance.updatePlayerDataList("GemList",response.ResGemList);
			// Each gem in the controller's list that the response no longer contains is removed
			// from the stored GemList. For example, if A and B were listed and only A returns, B
			// is removed.
			for (int i = 0; i < ctrl.gemList.Count; i ++)
			{
				if(!response.ResGemList.Contains(ctrl.gemList[i]))
				{
					K0Util.instance.removePlayerData("GemList",ctrl.gemList[i]);
				}
			}
		}
		if(response.ResPropList != null)
        {
			K0Util.instance.updatePlayerDataList("PropList",response.ResPropList);
			for (int i = 0; i < ctrl.propList.Count; i ++)
			{
				if(!response.ResPropList.Contains(ctrl.propList[i]))
				{
					K0Util.instance.removePlayerData("PropList",ctrl.propList[i]);
				}
			}
		}
		if(response.ResPlayerProfile != null)
		{
			K0Util.instance.updatePlayerData(response.ResPlayerProfile);
        	UIManager.Instance.uiMainAttach.FindChild("MainUI").GetComponent<UIMainController>().updateRes();
		}
		if(response.ResHero != null)
		{
			K0Util.instance.updatePlayerData("HeroList",response.ResHero);
		}
		// The updated equipment is written to EquipList only when no hero is returned; with a
		// hero, HeroList is updated instead.
		if(response.ResHero == null)
		{
			K0Util.instance.updatePlayerData("EquipList",response.ResEquip);
		}
        ctrl.equipItemCtrl1.setInfo(response.ResEquip, ctrl.equipInfo);//update the main ui equip icon
		K0Util.instance.updatePlayerData(response.ResCity);
		// Marks the refine as done and clears the chosen prop before confirmReinforceEquip runs,
		// so a new click fails the null-prop check until a prop is chosen again.
		ctrl.isRefine = true;
		ctrl.prop = null;
		ctrl.confirmReinforceEquip();
		UIMainController.Instance.SetGoldAndDiamondAndFriend();
        PlayerPrefs.SetInt("JingLian", 2);
		K0Util.instance.checkMessageExtension(response);
		UIManager.waiting.hide();
        GameObject HomeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController thisCtrl = HomeRoot.GetComponent<HomeController>();
        AudioManager.instance.playUiSound("weapUp-1", this.gameObject);
	}

}
