/*
 * Starts an equipment exchange from the hero info screen by raising the same "Game.ExchangeEquip"
 * event used by the slot view. The hero comes from the global "HeroInfoData" variable and the
 * equip from the controller. heroInfo is true.
 */
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class ExchangeInfoEquipDelegate : UIDelegate
{
	public GameObject uiRoot;
	public void onClick(GameObject obj)
    {
        GameObject eventSender = uiRoot;
        UIInfoEquipGiveItemController ctrl = uiRoot.GetComponent<UIInfoEquipGiveItemController>();
        // Hero is taken from global state rather than the controller, so "HeroInfoData" must
        // already be set.
        DHero data = FennoDexApplication.Instance.Variables["HeroInfoData"] as DHero;
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.ExchangeEquip");
        gameEvent.Param.Add("hero", data);
        gameEvent.Param.Add("equip", ctrl.data);
        gameEvent.Param.Add("heroInfo", true);
        EventManager.Instance.pushEventAndExcute(gameEvent, eventSender);
    }
}
