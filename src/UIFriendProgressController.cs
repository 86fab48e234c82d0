/*
 * Keeps a friend marker pinned over a transform in the 3D scene and shows up to five friend slots,
 * with the first friend's king head as a texture. friendList, levelTrans and sceneCamera must be
 * assigned before InitItem and LateUpdate run. showFriendList asks the game to open the full list
 * through a Game.PopUI event.
 */
using System;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;

public class UIFriendProgressController : UIItemController
{
	public List<DFriend> friendList{get;set;}

	//boss级别文本
	public Transform levelTrans{get;set;}
	//场景相机
	public Camera sceneCamera{get;set;}

	//道友头像
	public UITexture friendHeadTex;
	//道友
	public Transform friendItemAnchor;

	private Camera uiCamera;

	public override void InitItem (object param){
		uiCamera = UIManager.Instance.MainUICamera;

		// Slots are children named "1" to "5"; with three friends, slots 1 to 3 show and 4 to 5
		// hide.
		for(int i=1; i <= 5; i++){
			Transform friendTrans = friendItemAnchor.FindChild (i+"");
			if(i<= friendList.Count){
				if(i==1){
					friendHeadTex.mainTexture = UIKingdomController.generateKingHeadTexture(friendList[0].Kingdom,true,UIRoleController.CS_KING_HEAD);
				}

				friendTrans.gameObject.SetActive(true);
			}else{
				friendTrans.gameObject.SetActive(false);
			}
		}
	}

	void LateUpdate()
	{
		// The position goes from the scene camera into screen space and then back out through the
		// UI camera. LateUpdate runs after Update, so this frame's target position is used.
		Vector3 screenPos = sceneCamera.WorldToScreenPoint (levelTrans.position);
		Vector3 uiPos = uiCamera.ScreenToWorldPoint (screenPos);
		transform.position = uiPos;
	}

	void OnDestroy()
	{
		if(friendHeadTex != null && friendHeadTex.mainTexture != null){
			Destroy(friendHeadTex.mainTexture);
		}
		friendHeadTex.mainTexture = null;
	}
	public void showFriendList(){
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		evt.Param.Add("uiName","UIworldEvolveDetail");
		evt.Param.Add("bundleName","World");
		evt.Param.Add("param",friendList);
		EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
	}
}
