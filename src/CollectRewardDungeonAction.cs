/*
 * Opens a dungeon box with copper or diamonds, chosen by whether the event's "type" parameter
 * contains "diamond". execute checks the player's own resource against the box's opening cost,
 * then starts the box effect and sets canPlay instead of sending anything. Update counts unscaled
 * time and, once the effect's duration has passed, calls action(), which applies the friend-home
 * harvest checks and posts an MDungeonOperation of type COLLECT_REWARD. handleHttpMessage merges
 * awards, profile, city, heroes and dungeon data into player data and removes the box and its
 * effect. It then shows the collected awards, calls finish(), pops one UI and hides the waiting
 * indicator.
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

public class CollectRewardDungeonAction: NormalAction{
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
	/// Comes from the "ctrl" event parameter; through its dungeonBoxCtrl it yields the dungeon
	/// controller, the box name used for BoxPoint, and the effect whose duration gates the request.
	/// </summary>
	private UIDungeonBoxSelectOpenController boxCtrl;
	private DungeonController dungeonCtrl;
	/// <summary>
	/// Seconds of unscaled time since the effect started; it only grows while canPlay is true.
	/// </summary>
	private float lifeTime = 0f;
	private bool canPlay = false;
	private string type;
	
	public override void execute(IEvent e){
		base.execute(e);
		boxCtrl=e.Param["ctrl"] as UIDungeonBoxSelectOpenController;
		type = (string)e.Param["type"];
		// Selects which entry of OpenBoxCum is the cost: 0 by default, 2 when type contains
		// "diamond".
		int copperOrDiamondIndex = 0;
		if(type.Contains("diamond")){
			copperOrDiamondIndex = 2;
		}
		//我已有钻石
		DPlayerProfile profile= HomeController.getPlayerProfile(false);
		dungeonCtrl=boxCtrl.dungeonBoxCtrl.rootCtrl;
		// Both costs are checked against CurRes[1]. With CurRes[1] at 40 and a cost of 50 the
		// result is -10, so the shop prompt appears and finish() ends the action; an exactly equal
		// amount passes.
		if(profile.CurRes[1] - boxCtrl.dungeonBoxInfo.OpenBoxCum[copperOrDiamondIndex] < 0){
			//钻石不足
			UIManager.Instance.popConfirmDlg("ui.buy.gotodiamondshop",goBuyDiamond,null,"CommonConfirm-2");
			finish();
			return;
		}

		//播开宝箱动画
		boxCtrl.playEffec();
		// The request waits until Update sees the effect finish, so the animation plays before the
		// server call.
		canPlay = true;
	}

		private void goBuyDiamond()
		{
				GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
				evt.Param.Add ("uiName", "UIVipLevel-1");
				evt.Param.Add ("bundleName", "Global");
				evt.Param.Add ("param", UIVipShowType.VST_SHOP);
				EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
		}

	/// <summary>
	/// The harvest-state and count checks apply only at a friend's home. On those error paths the
	/// action calls finish() and sends no request.
	/// </summary>
	private void action(){
		bool friend=(bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		DCity city =HomeController.getCity(friend);
		if(friend){
			DPlayerProfile profile = HomeController.getPlayerProfile(friend);
			if(profile.HarvestState == (int)DungeonHarvestState.DHS_COLLECTED){
				UIManager.Instance.popErrorDlg("ui.dungeon.harvest.done");
				finish();
				return;
			}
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
		message.OpType=MDungeonOperationConstants.COLLECT_REWARD;
		message.MonsterIdx=dungeonCtrl.data.MonsterIdx;
		message.DungeonId=dungeonCtrl.data.Id_I;
		message.CityId = city.Id_I;
		message.Friend = friend;
		if(type.Contains("diamond")){
			message.UseDiamond = true;
		}else{
			message.UseDiamond = false;
		}
		
		//找到当前宝箱点
		message.BoxPoint = int.Parse(boxCtrl.dungeonBoxCtrl.name.Substring(boxCtrl.dungeonBoxCtrl.name.Length - 1)) - 1;
		
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}

	void Update(){
		if(canPlay){
			float time = Time.unscaledDeltaTime;
			lifeTime += time;
			if(lifeTime > boxCtrl.effect.duration){
				// Clearing the flag before calling action() makes the request go out once, not on
				// every later frame.
				canPlay = false;
				action();
			}
		}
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
		
		// ResPlayerProfile takes priority; Award.PlayerProfile is applied only when the response
		// carries no ResPlayerProfile.
		if(rspMessage.ResPlayerProfile != null){
			K0Util.instance.updatePlayerData(rspMessage.ResPlayerProfile);
		}else if(rspMessage.Award.PlayerProfile != null){
			K0Util.instance.updatePlayerData(rspMessage.Award.PlayerProfile);
		}
		
		if(rspMessage.ResPlayerProfile != null){
			K0Util.instance.updatePlayerData(rspMessage.ResPlayerProfile);
		}
		
		if(rspMessage.ResCity != null){
			K0Util.instance.updatePlayerData(rspMessage.ResCity);
		}
		
		if(rspMessage.ResHeroList != null){
			K0Util.instance.updatePlayerDataList("HeroList",rspMessage.ResHeroList);
		}

		UIMainController.Instance.updateCoinLabel(rspMessage.ResPlayerProfile);
		for(int i=0 ; i <= dungeonListr.Count-1 ;i++){
			DDungeon data = dungeonListr[i];
			// Each returned dungeon is merged into the stored DungeonList, and the object returned
			// by the merge is what the dungeon controller receives.
			data =(DDungeon)K0Util.instance.updatePlayerData("DungeonList",data);
			dungeonCtrl.setData(data);
			for(int j = 0; j < dungeonCtrl.monsterTable.Count; j++){
				dungeonCtrl.monsterTable[j+1].dungeonData = data;
			}
		}
		
		boxCtrl.dungeonBoxCtrl.destoryBox();

		boxCtrl.effect.gameObject.SetActive(false);

		LuaUtil.collectAward(rspMessage.AwardList[0].ToArray(), (int)ObtainDungeonBoxType.ODBT_DUNGEON_BOX_OPEN);
		K0Util.instance.checkMessageExtension(rspMessage);
		//执行一个空的finish方法，用于执行下一个Action
		
		finish();

		UIManager.Instance.popUI(1, false);

		//资源加载等待
		UIManager.waiting.hide();
	}
}
