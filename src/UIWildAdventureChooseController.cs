/*
 * Drives the wild adventure choice panel. init shows the remaining count from DVip and builds five
 * area entries, handing each one this controller and its index. A choice is recorded through
 * setCurrentChooseMethod, which also sets isChoose. The static goToWildAdventureButton pushes a
 * switch to the WildAdventure scene and then pops all open UI.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;
using com.model.thrift.game;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.message.thrift;
using FennoDex.Event;

public class UIWildAdventureChooseController : UIController {
	
	public UIWildAdventureController wildAdventureUI{ get; set;}
	
	private GameObject uiWildAdventureObj;
	public bool isChoose = false;
	public Object itemObj;  //item资源
	public Transform grid;
	
	public UILabel adventureNum;

	private List<UIWildAdventureItemChooseController> wildAdventureItemList = new List<UIWildAdventureItemChooseController>();
	
	private int currentChoose;

	public override void init (object param)
	{
		DVip dvip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		string vipNum = dvip.RemainFoodWildTimes.ToString();
		JsonData data = FennoDexApplication.Instance.Config["string"] as JsonData;
		// The label reads as the localized prefix, a space, and the remaining count.
		adventureNum.text = JsonUtil.getString("ui.explore.lefttime") + " " + vipNum;
		createItem();
	}
	
	
	
	void Start () {
	
	}

	void Update () {

	}

	private void createItem()
	{
		// Indices 1 to 5 become the object names and the area numbers used in the entries'
		// ui.explore.areaN keys.
		for (int i=1;i<=5; i++)
		{
			GameObject itemObj_ = Instantiate(itemObj) as GameObject;
			LuaUtil.initGameObject(itemObj_, grid, i.ToString());
			UIWildAdventureItemChooseController controller = itemObj_.GetComponent<UIWildAdventureItemChooseController>();
			wildAdventureItemList.Add(controller);
			controller.setTu(this,i);
		}

	}

	public static void goToWildAdventureButton()
	{
		GameEvent ge = LuaUtil.createGameEvent("Game.SwitchScene");
		ge.Param.Add("sceneName","WildAdventure");
		EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
		UIManager.Instance.popAllUI();

	}
	
	public void setCurrentChooseMethod(int n)
	{
		// isChoose stays true once any choice is recorded. Before that, getCurrentChooseMethod
		// returns 0.
		isChoose = true;
		currentChoose = n;
	}
	
	public int getCurrentChooseMethod()
	{
		return currentChoose;
	}
	
	
}
