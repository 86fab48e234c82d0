/*
 * Collects the reward box of a dungeon, either at a friend's home or at the player's own, as read
 * from the isFriendHome variable. execute checks the client-side harvest limit when at a friend's
 * home. It then builds an MDungeonOperation of type FCOLLECT_REWARD from the dungeon controller it
 * reaches through the box controller, posts it and shows the waiting indicator. handleHttpMessage
 * merges the returned awards and friend profile into player data, removes the dungeon's layer from
 * haveBoxDungeonLayer and refreshes the friend box icon. It then calls finish() and hides the
 * indicator. boxCtrl and dungeonCtrl are set in execute and read again in the handler, so execute
 * must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Application;

public class CollectFriendRewardDungeonAction: NormalAction{
	private float _timer;
	public float timer
	{
			get{return _timer;}
			set{_timer=value;}
	}

	private int _num;
	public int num
	{
			get{return _num;}
			set{_num=value;}
	}
	
	private Dictionary<int,List<string>> _collectAward;
	public Dictionary<int,List<string>> collectAward
	{
			get{return _collectAward;}
			set{_collectAward=value;}
	}

	private List<string> _collectAwardIdList;
	public List<string> collectAwardIdList
	{
			get{return _collectAwardIdList;}
			set{_collectAwardIdList=value;}
	}

	private List<string> _heroIdList;
	public List<string> heroIdList
	{
			get{return _heroIdList;}
			set{_heroIdList=value;}
	}

	/// <summary>
	/// Set by execute from the event's "ctrl" parameter; the response handler writes the awarded
	/// ids back into it.
	/// </summary>
	private DungeonBoxController boxCtrl;
	private DungeonController dungeonCtrl;

	
	public override void execute(IEvent e){
		base.execute(e);
		boxCtrl=e.Param["ctrl"] as DungeonBoxController;
		// This controller's data supplies the heroes, monster index and dungeon id sent below, and
		// its layer is removed from haveBoxDungeonLayer when the response arrives.
		dungeonCtrl=boxCtrl.rootCtrl;
		bool friend=(bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		DCity city =HomeController.getCity(friend);
		if(friend){
			DPlayerProfile profile = HomeController.getPlayerProfile(friend);
			// Five collections is the limit checked on the client. At 5 or more an error is shown
			// and no request is sent, and finish() is called so the next action can run.
			if(profile.HarvestNum >= 5){
				UIManager.Instance.popErrorDlg("ui.dungeon.harvest.overmaxnum");
				finish();
				return;
			}
		}
		//network
		HttpRequest request=HttpRequest.createInstance(typeof(MDungeonOperation));
		request.HandleMessage = handleHttpMessage;
		
		MDungeonOperation message=request.RequestData as MDungeonOperation;
		message.OpType=MDungeonOperationConstants.FCOLLECT_REWARD;
		message.FriendId=HomeController.getPlayerProfile(friend).Id_I;
		// A new list is built on each execute, and that same object is handed to the request, so
		// it holds the RefId of every hero in the dungeon in the order of data.Heros.
		heroIdList = new List<string>();


		foreach(DDungeonHero hero in dungeonCtrl.data.Heros){
				heroIdList.Add(hero.RefId);
		}
		message.HeroIdList= heroIdList;

		message.MonsterIdx=dungeonCtrl.data.MonsterIdx;
		message.DungeonId=dungeonCtrl.data.Id_I;
		message.CityId = city.Id_I;
		message.Friend = friend;

		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}


	private void handleHttpMessage(IRequest req){
		bool friend=(bool)FennoDexApplication.Instance.Variables["isFriendHome"];

		MDungeonOperation rspMessage=MessageUtil.getResponseData(req) as MDungeonOperation;
		List<DDungeon> dungeonListr =  rspMessage.ResDungeonList;
		
		if(rspMessage.Award.EquipChipList != null){
			K0Util.instance.updatePlayerDataList("EquipChipList",rspMessage.Award.EquipChipList);
		}
		if(rspMessage.Award.EquipList != null){
			K0Util.instance.updatePlayerDataList("EquipList",rspMessage.Award.EquipList);
		}
		if(rspMessage.Award.GemList != null){
			K0Util.instance.updatePlayerDataList("GemList",rspMessage.Award.GemList);
		}
		if(rspMessage.Award.MedicaList != null){
			K0Util.instance.updatePlayerDataList("MedicaList",rspMessage.Award.MedicaList);
		}
		if(rspMessage.Award.PropList != null){
			K0Util.instance.updatePlayerDataList("PropList",rspMessage.Award.PropList);
		}
		if(rspMessage.Award.HeroChipList != null){
			K0Util.instance.updatePlayerDataList("HeroChipList",rspMessage.Award.HeroChipList);
		}
		if(rspMessage.Award.BagHeroList != null){
			K0Util.instance.updatePlayerDataList("HeroBagList",rspMessage.Award.BagHeroList);
		}
		if(rspMessage.Award.BagProfile != null){
			K0Util.instance.updatePlayerData(rspMessage.Award.BagProfile);
		}

		if(rspMessage.AwardList != null){
			// Only the first entry of AwardList is kept, handed to the box controller as its
			// collected award ids.
			boxCtrl.collectAwardIdList=rspMessage.AwardList[0];
		}
		
		List<DDungeon> friendDungeons =  FennoDexApplication.Instance.Variables["F-DungeonList"] as List<DDungeon>;
		if(rspMessage.ResFriend != null){
			K0Util.instance.updatePlayerData(rspMessage.ResFriend);
		}

		List<int> haveBoxDungeonLayer = FennoDexApplication.Instance.Variables["haveBoxDungeonLayer"] as List<int>;
		// List.Remove drops just the first matching layer and does nothing if the layer is absent;
		// the list is then stored back under the same key through LuaUtil.
		haveBoxDungeonLayer.Remove(dungeonCtrl.data.Layer);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "haveBoxDungeonLayer",haveBoxDungeonLayer);
		
		FennoDexApplication.Instance.Variables ["F-DungeonList"] = friendDungeons;
		UIMainController.Instance.friendBoxIcon();
		K0Util.instance.checkMessageExtension(rspMessage);
		//执行一个空的finish方法，用于执行下一个Action
		finish();

		//资源加载等待
		UIManager.waiting.hide();

	}
}
