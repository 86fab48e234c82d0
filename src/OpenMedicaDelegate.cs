/*
 * Opens the UIBattleMedica panel from the World bundle. It passes the clicked object's name as the
 * parameter and sends the event to the application's game object.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Network;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

public class OpenMedicaDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIBattleMedica");
        evt.Param.Add("bundleName", "World");

        evt.Param.Add("param", obj.name);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }
}
