/*
 * Shows a found player's name, level, time since last login and a kingdom avatar. init reads
 * playerData and the list controller from its dictionary parameter, then fills the labels and
 * builds the avatar. Update recreates the avatar whenever it is missing, and OnDisable destroys
 * it.
 */
using UnityEngine;
using com.model.thrift.game;
using System.Collections.Generic;
using System;
using FennoDex.Application;

public class UIFriendFindController : UIController
{

    	public UILabel name;
		public UILabel level;
        public UILabel timeLabel;
		public GameObject uiKingRoot;
		public Transform avatorTrans;
		private GameObject role;
		private UIFriendListController.FriendListType friendListType; 

		public DFriend playerData{ get; set; }

		public UIFriendListController uiRootCtrl { get; set; }		

		public override void init(object param)
		{
			
			Dictionary<string,object> dic = param as Dictionary<string,object>;
			playerData = dic["playerData"] as DFriend;
			uiRootCtrl = dic["UICtrl"] as UIFriendListController;

			friendInfo();
			insertKing();
		}
		
		private void friendInfo()
		{

			name.text = playerData.NickName_K;
			level.text = playerData.Level.ToString();
			setLastLoginTime(playerData.LastLoginTime);
			
		}
		
		private void insertKing()
		{
			role = GameObject.Instantiate(uiKingRoot) as GameObject;
			FennoDex.Util.LuaUtil.initGameObject(role,avatorTrans,null);
			
			UIKingdomController ctrl = role.GetComponent<UIKingdomController>();
			ctrl.refCameraTrans = uiRootCtrl.viewCamera.transform;
			ctrl.setData(playerData.Kingdom);
			ctrl.setBaseAnimation("idle",1f);
			ctrl.turnRight();	
		}
		
		private void setLastLoginTime(long lastLoginTime)
		{
			// The gap is in milliseconds and is split into days, hours and minutes. 90,061,000 ms
			// gives 1501 minutes, 25 hours and 1 day, so "1D1H1M". Under a day the day part is
			// left out, as in "1H1M".
			long time = FennoDexApplication.Instance.getGlobalTime() - lastLoginTime;
			long minutes = time/60000;
			long hours = minutes/60;
			long days = hours/24;
			hours = hours%24;
			minutes = minutes%60;
			
			string lastLoginText = null;
			
			if (days!=0) {
				lastLoginText = days.ToString()+"D"+hours.ToString()+"H"+minutes.ToString()+"M";
			} else {
				lastLoginText = hours.ToString()+"H"+minutes.ToString()+"M";
			}
			
			// The label's text has to contain a '#', and the login text takes its place.
			string[] strArr = timeLabel.text.Split(new char[]{'#'});
			timeLabel.text = strArr[0] + lastLoginText+ strArr[1];

		}

    
    void Update()
    {
		if(role != null){
			return;
		}else{
			role = GameObject.Instantiate(uiKingRoot) as GameObject;
			FennoDex.Util.LuaUtil.initGameObject(role,avatorTrans,null);
			
			UIKingdomController ctrl = role.GetComponent<UIKingdomController>();
			ctrl.refCameraTrans = uiRootCtrl.viewCamera.transform;
			ctrl.setData(playerData.Kingdom);
			ctrl.setBaseAnimation("idle",1f);
			ctrl.turnRight();	
		}
		
    }
	
	void OnDisable()
	{
		// A destroyed object compares equal to null in Unity, so after the object is enabled
		// again, Update builds a new avatar.
		if(	role != null){
			DestroyImmediate(role);
		}
	}
}
