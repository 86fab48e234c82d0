/*
 * Builds the daily sign-in calendar. init reads the day count from the param map, loads the player
 * profile, and shows the total sign-ins and the daily refresh hour. It then creates one item per
 * day and gives each item its state from the profile's SignInList.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Network;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;

using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIEveryDaySignInController : UIController {
	
	public Object		itemObj;
	public Transform	gridTrans;
	public UILabel		sumSingInDay;
	public UILabel		refreshTime;
	private int			maxDay;
	private int			signInDay;
	private int			signInMonth;
	private JsonData	str;	
	private void	Start() {
		initBackground();
	}
	public DPlayerProfile playerProfile{get; set;}
	
	public override void init(object param)	
	{
		Dictionary<string, object> map = param as Dictionary<string, object>;	
		maxDay		=(int)map["maxDay"];
		signInDay	=(int)map["signInDay"];
		signInMonth	=(int)map["signInMonth"];
		
		str	=FennoDexApplication.Instance.Config["string"] as JsonData;
		
		// DetailInfo must run before the loop, because createItem reads playerProfile.SignInList,
		// which needs at least maxDay entries.
		DetailInfo();
		getRefreshtime();
		for(int i=0;i<maxDay;i++)
		{
			createItem(i);
		}
		
		
		
			
	}	
	
	private void	createItem(int i)
	{
		GameObject	item=Instantiate(itemObj) as GameObject;
		LuaUtil.initGameObject(item, gridTrans,i.ToString());
	    UIEveryDaySignInItemController  itemCtrl = item.GetComponent<UIEveryDaySignInItemController>();
			
		int stateTemp	=0;
		// SignInList values 0, 1 and 2 pass through as the item state; any other value falls back
		// to 0.
		if(playerProfile.SignInList[i]==0)
		{
			stateTemp	=0;
		}
		else if(playerProfile.SignInList[i]==1)
		{
			stateTemp	=1;
		}
		else if(playerProfile.SignInList[i]==2)
		{
			stateTemp	=2;
		}
		
		itemCtrl.DetailAward(this,stateTemp,i);
		
	}
	
	public void DetailInfo()
	{
		playerProfile	=HomeController.getPlayerProfile(false);
		sumSingInDay.text=JsonUtil.getString("ui.sign.total",playerProfile.SignInNum);
	}
	
	private void getRefreshtime()
	{
		IConstant constantInfo	=FennoDexApplication.getSpecItem<IConstant>("constant-22");
		string timeStr=string.Empty;
		int num=0;
		// The constant is folded into an hour from 0 to 23: negatives become 0 and values of 24
		// and above wrap. For example, 30 gives 6 and the text "06:00", while 15 gives "15:00".
		if(constantInfo.Value<0)
		{
			num=0;
		}
		else if (constantInfo.Value>=24)
		{
			num=(int)constantInfo.Value%24;
		}
		else
		{
			num=(int)constantInfo.Value;
		}
		
		
		if(num>9)
		{
			timeStr=num.ToString()+":00";
		}
		else
		{
			timeStr="0"+num.ToString()+":00";
		}
		refreshTime.text=JsonUtil.getString("ui.sign.refresh",timeStr);
	}
}
