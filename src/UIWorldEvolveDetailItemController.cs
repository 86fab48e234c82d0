/*
 * Shows one friend in the evolution detail list: the nickname, plus a kingdom model built from the
 * friend's kingdom data and turned right. openFriendDetail pushes a Game.PopUI event for the
 * UIFriendMessage UI in the Global bundle, carrying the friend and type "world".
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using System.Collections.Generic;

public class UIWorldEvolveDetailItemController : UIItemController
{
	public Transform cameraTrans {get;set;}
	public GameObject kingPrefab;
	public UILabel friendName;
	public Transform anchor;
	
	private DFriend friendData;
	private UIKingdomController kingCtrl;
	public override void InitItem(object param)
	{
		friendData = param as DFriend;
		friendName.text = friendData.NickName_K;
		
		GameObject kingdom = Instantiate(kingPrefab) as GameObject;
		LuaUtil.initGameObject(kingdom, anchor, null);
		kingCtrl = kingdom.GetComponent<UIKingdomController>();
		// cameraTrans must be set by the owning list before InitItem, because it is handed to the
		// model here.
		kingCtrl.refCameraTrans = cameraTrans;
        kingCtrl.setData(friendData.Kingdom);
        kingCtrl.setBaseAnimation("idle", 1.0f);
		kingCtrl.turnRight();
	}
	
	public void openFriendDetail()
	{
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIFriendMessage");
        evt.Param.Add("bundleName", "Global");

        Dictionary<string, object> param = new Dictionary<string, object>();
         param.Add("friend", friendData);
         param.Add("type", "world");
        evt.Param.Add("param", param);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);	
	}
	
	void OnEnable()
	{
		// On re-enable the model turns left and then right again. This is skipped until InitItem
		// has created the model.
		if(kingCtrl != null)
		{
			kingCtrl.turnLeft();
			kingCtrl.turnRight();
		}
	}
	
}
