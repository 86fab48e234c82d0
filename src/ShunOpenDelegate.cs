/*
 * Starts a dungeon state change that uses diamonds, by pushing a Game.DungeonState event.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.Event;
using com.model.bean.game.spec;
using FennoDex.Network;

public class  ShunOpenDelegate: UIDelegate {
	public GameObject uiRoot = null;

	private HomeController homeCtrl;

	public void onClick(GameObject obj){
		GameObject gameObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		DungeonController dungeonCtrl = uiRoot.GetComponent<DungeonController>();
		homeCtrl = gameObj.GetComponent<HomeController>();
		// The event carries the home controller from HomeRoot, the DungeonController on uiRoot and
		// useDiamond true. Its listener performs the actual change.
		GameEvent eve = LuaUtil.createGameEvent("Game.DungeonState");
		eve.Param.Add("cityCtrl",homeCtrl);
		eve.Param.Add("dungeonCtrl",dungeonCtrl);
		eve.Param.Add("useDiamond",true);
		EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
	}

}
