/*
 * Displays the food city building and follows its upgrade. While BuildingState is 2 it shows a
 * countdown, an effect and a background instead of the building model. Update then polls the
 * server once the upgrade time has passed. In any other state, reloadAvator loads the model named
 * by the building spec from the Home bundle. setData and the poll reply both replace dFoodCity,
 * and onReload and onUnload add and drop the model through the Loaded flag.
 */
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.Controller;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.Application;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;

public class FoodCityController : BaseBuildingController {
	
	public GameObject buildingEffect;
	public GameObject buildingBKPrefab;
	public Transform effectAnchor;
	public Transform bkAnchor;
	public TextMesh timeText;//升级时间显示
	public TextMesh diamondText;//升级消耗能量显示
	
	private GameObject avator;
	private GameObject effectObj;
	private GameObject buildingBKObj;
	private DFoodCity dFoodCity;
	private bool isChecking;
	
	
	void Start() {
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		// dFoodCity is filled here so Update has data before any setData call.
		dFoodCity = HomeController.getFoodCity(isFriendHome);
		buildedButtonCtrl.enabled = true;
	}
	

	public override void setData(object data) {
		if (data == null) {
			return;
		}
		dFoodCity = data as DFoodCity;
		reloadAvator();
	}
	
	//查询建造状态
	private void checkBuildingState() {
		HttpRequest req = HttpRequest.createInstance(typeof(MFoodCityOperation));
		req.HandleMessage = handleMessage;
		MFoodCityOperation message = req.RequestData as MFoodCityOperation;
		message.OpType = MFoodCityOperationConstants.FOODCITY_UPGRADE_OK;
		message.Index = 0;
		HttpTransport.Instance.post(req);
		// isChecking stops Update from posting again every frame until handleMessage clears it.
		isChecking = true;
	}
	
	private void handleMessage(IRequest req) {
		MFoodCityOperation message = MessageUtil.getResponseData(req) as MFoodCityOperation;
		K0Util.instance.updatePlayerData(message.ResFoodCity);
		K0Util.instance.checkMessageExtension(message);
		dFoodCity = message.ResFoodCity;
		// The model is rebuilt only when the reply reports state 1. Otherwise, once the flag
		// clears, Update posts another check.
		if (dFoodCity.BuildingState == 1) {
			reloadAvator();
		}
		isChecking = false;
	}
	
	private void reloadAvator() {
		// The old model is destroyed on every reload. In state 2 no new one is made, and the
		// effect and background objects are created once and then reused.
		if (avator != null) {
			Destroy(avator);
		}
		if (dFoodCity.BuildingState == 2) {
			timeText.gameObject.SetActive(true);
			effectAnchor.gameObject.SetActive(true);
			bkAnchor.gameObject.SetActive(true);
			if (effectObj == null) {
				effectObj = Instantiate(buildingEffect) as GameObject;
				LuaUtil.initGameObject(effectObj, effectAnchor);
			}
			if (buildingBKObj == null) {
				buildingBKObj = Instantiate(buildingBKPrefab) as GameObject;
				LuaUtil.initGameObject(buildingBKObj, bkAnchor);
			}
		}
		else {
			timeText.gameObject.SetActive(false);
			effectAnchor.gameObject.SetActive(false);
			bkAnchor.gameObject.SetActive(false);
			IFoodBuilding building = FennoDexApplication.getSpecItem<IFoodBuilding>(dFoodCity.BuildingId);
			string path = building.Prefab;
			Object obj = ResourceManager.Instance.loadFromBundle("Home", path);
			avator = Instantiate(obj) as GameObject;
			LuaUtil.initGameObject(avator, transform, path);
		}
	}
	
	protected override void onReload() {
		// Loaded prevents repeated reloads from building the model twice until onUnload resets it.
		if (!Loaded) {
			reloadAvator();
			Loaded = true;
		}
	}
	
	protected override void onUnload () {
		if (avator != null) {
			DestroyImmediate(avator);
			avator = null;
		}
		Loaded = false;
	}
	
	protected void Update() {
		if (!isChecking && dFoodCity.BuildingState == 2) {
			// Below, the energy cost is the upgrade time minus the global time, divided by 1000
			// and then by 300, rounded up. A difference of 650000 gives 2.17, shown as 3.
			long globalTime = FennoDexApplication.Instance.getGlobalTime();
			//升级时间显示
			timeText.text = LuaUtil.getTimeString(dFoodCity.BuildingUpgradeTime);
			//升级消耗能量显示
			diamondText.text = Mathf.CeilToInt((dFoodCity.BuildingUpgradeTime - globalTime) / 1000f / 300).ToString();
			// Once the upgrade time is reached, a state check is posted.
			if (globalTime >= dFoodCity.BuildingUpgradeTime) {
				checkBuildingState();
			}
		}
	}
	
	public override void onClick() {
		showButton();
	}
	
	public override void showButton() {
			buildedButtonCtrl.show();
	}
	
	public override void hideButton() {
		buildedButtonCtrl.hide();
	}
	
}
