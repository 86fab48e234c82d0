/*
 * Handles a click on one entry in the create-building list. It takes the entry's building spec
 * from the item controller and passes it, with the clicked object, to the enclosing
 * create-building controller. When that controller is in rebuild mode, it also asks for the
 * required materials. Finally it turns on this entry's selection frame.
 */
using UnityEngine;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game.spec;

public class ChooseBuildingDelegate :UIDelegate
{
	public com.model.bean.game.spec.IBuilding buildData{get;set;}
	public GameObject rootCtrl;
	public GameObject selectFrame;

	private GameObject rootController;

	private DCity cityData;

	public void onClick(GameObject obj)
	{
		UICreateBuildingItemController itemCtrl = rootCtrl.GetComponent<UICreateBuildingItemController> ();
		// The create-building controller is found exactly six parents above this object. Moving
		// the item in the hierarchy breaks this lookup.
		rootController=transform.parent.parent.parent.parent.parent.parent.gameObject;
		UICreateBuildingController createBuilCtrl= rootController.GetComponent<UICreateBuildingController>();
		// buildData is refreshed from the item controller on every click before it is passed on.
		buildData=itemCtrl.data;
		createBuilCtrl.setBuildInfo(buildData,obj);
		if(createBuilCtrl.isRebuid)
		{// 此时需要显示需要的材料信息
			createBuilCtrl.needMateral(buildData);
		}
		// The selection frame is turned on after the controller has been updated.
		selectFrame.SetActive (true);
	}

	private void handleHttpMessage(IRequest req)
	{
		MBuildingOperation response=MessageUtil.getResponseData(req) as MBuildingOperation;

		DBuilding building=response.ResBuilding;

		GameObject homeRoot=FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController mHome=homeRoot.GetComponent<HomeController>();
		DBuilding dbuilding = K0Util.instance.updatePlayerData(building) as DBuilding;
		mHome.createBuilding(dbuilding);
		K0Util.instance.checkMessageExtension (response);
	}
}
