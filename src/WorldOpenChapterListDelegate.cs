/*
 * Opens the world chapter list by pushing a "Game.PopUI" event that names the UIWorldChapter UI
 * and the World bundle.
 */
using UnityEngine;

using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.model.thrift.game;
using com.message.thrift.city;

public class WorldOpenChapterListDelegate : UIDelegate
{
    public WorldOpenChapterListDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
        GameEvent switchEvent = LuaUtil.createGameEvent("Game.PopUI");
        switchEvent.Param.Add("uiName", "UIWorldChapter");
        switchEvent.Param.Add("bundleName", "World");
        // The application's GameObject is passed along with the event to the event manager.
        EventManager.Instance.pushEvent(switchEvent, FennoDexApplication.Instance.gameObject);
    }
}
