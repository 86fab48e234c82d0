/*
 * Starts a dungeon fight against the monster whose icon was clicked, then applies the server's
 * answer to the dungeon screen. onClick checks the concurrent-fight limit from the global profile.
 * It builds a START_FIGHT request from the icon's parent name and button name, greys out the other
 * monster icons and posts the request. handleHttpMessage stores the returned dungeon, marks the
 * chosen icon as fighting, emits the dungeon's heroes, refreshes resources and closes all UI. The
 * handler edits the icon transform that onClick remembered, so onClick must run first.
 */
using UnityEngine;
using FennoDex;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using System.Collections.Generic;
using com.model.thrift.global;
using LitJson;
using com.fennodex.framework.message.common;
using com.message.thrift.city;
using com.model.thrift;

public class UIAttackDungeonDelegate : UIDelegate {


    public GameObject uiRoot;

    private UIUndergroundInfoController root;

    /// <summary>
    /// Set once a fight request has been sent, so repeated clicks cannot post a second START_FIGHT.
    /// </summary>
    private bool lockd = false;

	private Transform iconTrans;


	void Start(){
		root=uiRoot.GetComponent<UIUndergroundInfoController>();
	}

    public void  onClick(GameObject obj) {
		if(lockd==true){
			return ;
		}

        DCity city=HomeController.getCity(false);

        DGlobalProfile v=FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;

        // FightDungeon holds the fights already running. Reaching MeanwhileDungeonlimit stops the
        // click here, before any request or UI change: 3 running against a limit of 3 is refused.
        if(city.FightDungeon.Count>=v.MeanwhileDungeonlimit){
            UIManager.Instance.popErrorDlg("ui.dungeon.OverDungeonFight");
            return ;
        }

		// The icon's parent is named with its 1-based monster number. That name selects the icon
		// transform, and minus one gives the request's MonsterIdx, so parent "3" sends index 2.
		string no=obj.transform.parent.gameObject.name;

        UIManager.waiting.show();

        GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController tcontroller = homeRoot.GetComponent<HomeController>();

		iconTrans=root.mIconRoot.FindChild(no);

        HttpRequest request = HttpRequest.createInstance(typeof(MDungeonOperation));
        request.HandleMessage = handleHttpMessage;
        MDungeonOperation rdata = request.RequestData as MDungeonOperation;
        rdata.OpType = MDungeonOperationConstants.START_FIGHT;
		rdata.MonsterIdx=int.Parse(no)-1;
        rdata.DungeonId = root.data.Id_I;

        rdata.CityId = tcontroller.data.Id_I;
        // The checks run in order, so a button name containing "1" gives TimeType 0 even if it
        // also contains "2". A name with neither gives 2.
        if (obj.name.Contains("1")) {
            rdata.TimeType = 0;
        } else if (obj.name.Contains("2")) {
            rdata.TimeType = 1;
        } else {
            rdata.TimeType = 2;
        }
        lockd = true;

        // monsterTable is keyed from 1 to Count, matching the icon names. Every icon except the
        // chosen one is disabled and switched to its covered state.
        for (int i = 1; i <= root.monsterTable.Count; i++) {
			if(i!=int.Parse(no)){
                root.monsterTable[i].isDisable();
                root.mIconRoot.FindChild(i.ToString()).FindChild("zhegai").FindChild("3").gameObject.SetActive(true);
                root.mIconRoot.FindChild(i.ToString()).FindChild("shunsha").gameObject.SetActive(false);
                root.mIconRoot.FindChild(i.ToString()).FindChild("gongji").gameObject.SetActive(false);
			}

        }

        HttpTransport.Instance.post(request);
    }
	
	/// <summary>
	/// Handles the http message.
	/// </summary>
	/// <param name='req'>
	/// Req.
	/// </param>
    private void handleHttpMessage(IRequest req) {

		//取数据  封装数据

        MDungeonOperation responseData = MessageUtil.getResponseData(req) as MDungeonOperation;
        com.model.thrift.game.DDungeon tdata = responseData.ResDungeon;
		DCity city=responseData.ResCity;


		
		// The merged dungeon object returned by the player-data cache becomes the screen's data,
		// not the raw response object.
		DDungeon data=K0Util.instance.updatePlayerData("DungeonList", tdata)as DDungeon;
		this.root.data=data;



		iconTrans.FindChild("zhegai").FindChild("1").gameObject.SetActive(true);
		iconTrans.FindChild("shunsha").gameObject.SetActive(false);
		iconTrans.FindChild("gongji").gameObject.SetActive(false);


		//UI部件添加
		this.root.stop.SetActive(true);
		List<DDungeonHero> hero=data.Heros;

		
		List<DHero> thero=FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;


		
		GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController controller = uiRoot.GetComponent<HomeController>();

		UIMainController mainCtrl=controller.mainUIObject.GetComponent<UIMainController>();
		// underTable is looked up by the dungeon's layer to reach the scene controller for this
		// dungeon.
		DungeonController dungeonCtrl= controller.underTable[data.Layer];
		K0Util.instance.updatePlayerData("DungeonList",data);
		for(int i=0;i<dungeonCtrl.monsterTable.Count;i++){
			dungeonCtrl.monsterTable[i+1].dungeonData=data;
			// Monsters are matched by name against MonsterIdx+1, which undoes the minus one from
			// onClick; all other monsters are tinted grey.
			if(!dungeonCtrl.monsterTable[i+1].name.Equals((data.MonsterIdx+1).ToString())){
				dungeonCtrl.monsterTable[i+1].avatorCtrl.setAvatorColor(dungeonCtrl.monsterTable[i+1].avator,Color.gray);
			}
		}
		dungeonCtrl.data=data;



		//UI部件添加
		JsonData stringConfig= FennoDexApplication.Instance.Config["string"] as JsonData;
		// The title joins the dungeon's name string, looked up by its RefId, with the fight-state
		// label.
		this.root.dungeonname.text=JsonUtil.getString("ui.dungeon.name."+data.RefId)+JsonUtil.getString("ui.dungeon.fightState.1");
		
		for (int i = 0; i <= hero.Count - 1; i++) {
			

            DDungeonHero thdata = hero[i];
            // Each dungeon hero carries only an id, so the full DHero is fetched from the global
            // HeroList by Id_I before it is emitted.
            DHero p = LuaUtil.getValueWithIdFromList(thero, "Id_I", thdata.Id_I) as DHero;
            dungeonCtrl.emitHero(p);

		}
		mainCtrl.SetGoldAndDiamondAndFriend();
        
        // The profile is optional in the response, and the resource display is refreshed only when
        // the profile is present.
        if (responseData.ResPlayerProfile != null) {
            K0Util.instance.updatePlayerData(responseData.ResPlayerProfile);
            mainCtrl.updateRes();
        }
		
		DungeonBattleStateAction stateAction=root.action.GetComponent<DungeonBattleStateAction>();
		
		iconTrans.FindChild("shijiandi").gameObject.SetActive(true);
		iconTrans.FindChild("Progress Bar").gameObject.SetActive(true);
		
		UILabel mShijian= iconTrans.FindChild("shijiandi").FindChild("shijian").gameObject.GetComponent<UILabel>();
		
		
		UISlider timePerSlider = iconTrans.FindChild("Progress Bar").gameObject.GetComponent<UISlider>();
		

		
		K0Util.instance.checkMessageExtension(responseData);

		
		GameEvent tevent = LuaUtil.createGameEvent("Game.DungeonBattle");	
		EventManager.Instance.pushEvent(tevent, this.root.gameObject);

        dungeonCtrl.updateContent();

        //更新金币钻石的数据
        UIMainController mainUI = controller.mainUIObject.GetComponent<UIMainController>();
        DCity citys = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        mainUI.updateCoinLabel(responseData.ResPlayerProfile);

        //播放声音
        AudioManager.instance.playUiSound("dm_attack", dungeonCtrl.gameObject,false);

        UIManager.Instance.popAllUI();
        
		UIManager.waiting.hide();
	}
}
