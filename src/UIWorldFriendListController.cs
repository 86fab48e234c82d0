/*
 * Fills a grid with one of two lists, chosen by init's param. Without a hero list it shows each
 * friend from the shared FriendList who can be assisted. Otherwise it shows one role item per
 * hero. Each item gets this controller as its root, and the grid is repositioned after all items
 * are added.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;
using com.model.thrift.game;


public class UIWorldFriendListController : UIController
{
	public GameObject kingItem;
	public GameObject roleItem;
	public Transform gridTrans;
	public Transform viewCamera;

	public override void init (object param)
	{
		initBackground ();
		this.transData = param;
		List<DHero> heroList = this.transData as List<DHero>;
		
		// Any param that is not a List<DHero>, including null, takes the friend branch.
		if (heroList == null)
		//邀请好友列表
		{
			List<DFriend> friendList = FennoDexApplication.Instance.Variables ["FriendList"] as List<DFriend>;
	
			for (int i = 0; i < friendList.Count; i++) {
				if(friendList[i].CanBeAssist)
				{
					GameObject kingdome = Instantiate (kingItem) as GameObject;
					// Items are named by list index, so skipped friends leave gaps in the names,
					// e.g. 0, 2, 3.
					LuaUtil.initGameObject (kingdome, this.gridTrans, i.ToString ());
					UIFriendKingListItemController kingldomCtrl = kingdome.GetComponent<UIFriendKingListItemController>();
					kingldomCtrl.uiRootCtrl = this;
					kingldomCtrl.setData (friendList [i]);
				}
			}

		} else {
			//找好友动态列表
    		for (int i = 0; i < heroList.Count; i++) {
				GameObject hero = Instantiate (roleItem) as GameObject;
				LuaUtil.initGameObject (hero, this.gridTrans, i.ToString ());
				UIFriendHeroListItemController roleCtrl = hero.GetComponent<UIFriendHeroListItemController> ();
				roleCtrl.uiRootCtrl = this;
				roleCtrl.InitItem (heroList [i]);
			}
		}
		UIGrid grid = gridTrans.gameObject.GetComponent<UIGrid> ();
		// Lays out all the children added above in one pass.
		grid.Reposition ();

	}
}
