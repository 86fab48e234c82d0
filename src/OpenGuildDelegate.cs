/*
 * Opens the guild UI from the home screen for players with no guild, by pushing a PopUI event for
 * "UIGuild" from the Home bundle to the "HomeRoot" object.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using com.model.thrift.game;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using LitJson;
using com.message.thrift.city;

public class OpenGuildDelegate : UIDelegate
{

    public void onClick(GameObject obj)
    {
        DPlayerProfile dp = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        // A null or empty GuildId means no guild; with any other value the click does nothing.
        if (dp.GuildId == null || dp.GuildId.Equals(string.Empty))
        {
            GameObject obj2 = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
            ge.Param.Add("uiName", "UIGuild");
            ge.Param.Add("bundleName", "Home");
            EventManager.Instance.pushEvent(ge, obj2);
        }
    }

}
