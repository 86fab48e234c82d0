/*
 * Starts an equipment exchange from the hero's equip slot view by raising a "Game.ExchangeEquip"
 * event. The event carries the controller's hero, the root's transferred equip data and a heroInfo
 * flag of false. The event is sent with the UI root as its sender.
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

public class ExchangeEquipDelegate : UIDelegate
{
    public GameObject uiRoot;

    public void onClick(GameObject obj)
    {
        UIEquipGiveItemController ctrl = uiRoot.GetComponent<UIEquipGiveItemController>();
        GameObject eventSender = uiRoot;
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.ExchangeEquip");
        gameEvent.Param.Add("hero", ctrl.data);
        gameEvent.Param.Add("equip", ctrl.uiRoot.transData);
        // False marks this path as the slot view; the hero-info variant passes true.
        gameEvent.Param.Add("heroInfo", false);
        EventManager.Instance.pushEventAndExcute(gameEvent, eventSender);
    }
}
