/*
 * Forwards a box click as a Game.CollectRewardDungeon event that carries the controller and the
 * clicked object's name as "type". The event is pushed onto the game object of the controller's
 * dungeonBoxCtrl, not the application object.
 */
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;

public class OpenDungeonBoxDelegate : FennoDex.Delegate.UIDelegate
{
    public UIDungeonBoxSelectOpenController ctrl;
    public void onClick(UnityEngine.GameObject obj)
    {
        GameEvent ev = LuaUtil.createGameEvent("Game.CollectRewardDungeon");
        ev.Param.Add("ctrl" , ctrl);
        ev.Param.Add("type" , obj.name);
        EventManager.Instance.pushEvent(ev, ctrl.dungeonBoxCtrl.gameObject);
    }
}
