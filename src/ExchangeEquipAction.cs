/*
 * Confirm dialog that asks the player to put an equipment item on a hero and sends the change to
 * the server. execute reads the hero, the equipment and the heroInfo flag from the event, looks up
 * the item's spec, then shows the confirmation text. On confirm, a hero-operation request carries
 * the hero, equipment and bag ids. The response handler then updates the cached hero, bag and
 * equipment lists, stores the item type and pops UI. If the dialog was not opened from the hero
 * info prefab, it pushes an event to reopen the hero info screen.
 */
using FennoDex.Action;
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using UnityEngine;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using FennoDex.Network.Http;

public class ExchangeEquipAction: ConfirmAction {

	private DHero hero;
	private DEquip equip;
	private IEquip equipInfo;
	private bool heroInfoPrefab;
	private DBag bag;

	public ExchangeEquipAction() {
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
		hero = e.Param["hero"] as DHero;
		equip = e.Param["equip"] as DEquip;
		// The explicit cast needs the "heroInfo" param to hold a boxed bool.
		heroInfoPrefab = (bool)e.Param["heroInfo"];
		string equipRefId = equip.RefId;
		// The spec is kept so the response handler can store its Type after the server replies.
		equipInfo = FennoDexApplication.getSpecItem<IEquip>(equipRefId);
		hero = hero;
		equip = equip;
		LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
		show(JsonUtil.getString("ui.equip.confirm"));
	}

	//选择确认
	protected override void onConfirm() {
		// The response arrives later through handleHttpMessage; this method only builds and posts
		// the request.
		HttpRequest req = HttpRequest.createInstance(typeof(MHeroOperation));
		req.HandleMessage = this.handleHttpMessage;
		MHeroOperation message = req.RequestData as MHeroOperation;
		message.OpType = MHeroOperationConstants.EXCHANGE_EQUIP;
		message.HeroId = hero.Id_I;
		message.EquipId = equip.Id_I;

		object tempBag = null;
		// If "DBag" is not in the shared variables, bag keeps whatever value an earlier confirm
		// left in it.
		if (FennoDexApplication.Instance.Variables.TryGetValue("DBag", out tempBag)) {
			bag = tempBag as DBag;
		}
		message.BagId = bag.Id_I;
		HttpTransport.Instance.post(req);
	}

	//选择取消
	protected override void onCancel() {
		hide(false);
		finish();
	}

	//消息处理
	private void handleHttpMessage(IRequest req) {
		MHeroOperation res = MessageUtil.getResponseData(req) as MHeroOperation;
		K0Util.instance.updatePlayerData("HeroList", res.ResHero);
		K0Util.instance.updatePlayerData(res.ResBag);
		// The equipment sent in the request is removed first, then the server's returned
		// equipment, if any, is added back.
		K0Util.instance.removePlayerData("EquipList", equip);
		if (res.Equip != null)
		{
			K0Util.instance.updatePlayerData("EquipList", res.Equip);
		}
		K0Util.instance.checkMessageExtension(res);
		
		// Stores the equipped item's type in the shared variables under "EquipType" for whatever
		// reads it after the UI pop.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "EquipType",equipInfo.Type);
		UIManager.Instance.popUI(3, true);
		// When the flow did not start from the hero info prefab, a Game.PopUI event reopens
		// "UIHeroInfo_now" from the "Global" bundle with this hero and reason "building".
		if(!heroInfoPrefab)
		{
			GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
			Dictionary<string, object> param = new Dictionary<string, object>();
			GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
			LuaUtil.setGameEventParam(evt, "uiName", "UIHeroInfo_now");
			LuaUtil.setGameEventParam(evt, "bundleName", "Global");
			param.Add("heroData", hero);
			param.Add("reason", "building");
			LuaUtil.setGameEventParam(evt, "param", param);
			EventManager.Instance.pushEvent(evt, root);
		}
		else
		{

		}
	}
}
