/*
 * Lists the friends passed to init. It spawns one item per friend under the anchor, named by
 * nickname, and gives each item the view camera before initializing it.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using System.Collections.Generic;

public class UIWorldEvolveDetailController : UIController
{
	public GameObject itemPrefab;
	public Transform itemAnchor;
	public Transform cameraTrans;
	private List<DFriend> friendList;
	
	public override void init (object param)
	{
		// If param is not a List<DFriend>, the as-cast gives null and the foreach throws.
		friendList = param as List<DFriend>;
		foreach (DFriend friend in friendList) {
			GameObject item = Instantiate(itemPrefab) as GameObject;
			LuaUtil.initGameObject(item, itemAnchor, friend.NickName_K);
			UIWorldEvolveDetailItemController itemCtrl = item.GetComponent<UIWorldEvolveDetailItemController>();
			itemCtrl.cameraTrans = cameraTrans;
			itemCtrl.InitItem(friend);
		}
	}
	
	public void closeUI()
	{
		UIManager.Instance.popUI (1, true);
	}
}
