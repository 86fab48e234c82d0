/*
 * A click pushes a Game.PopUI event on the application object that opens the guild battle help
 * panel from the GuildCombat bundle. No request is sent.
 */
using UnityEngine;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Event;

public class OpenGuildBattleHelpDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        var ge = LuaUtil.createGameEvent("Game.PopUI");
        ge.Param.Add("uiName", "UIgonghuizhan-help");
        ge.Param.Add("bundleName", "GuildCombat");
        EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
    }
}
