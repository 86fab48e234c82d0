/*
 * Opens "UIHeroSmeltList" from the Global bundle, but only when the current scene is "Home";
 * elsewhere the click does nothing. The popup's "param" is the openType of the rootCtrl held by
 * the assigned UIHeroSmeltItemController, and the event is pushed onto the HomeRoot object.
 */
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;

public class OpenHeroSmeltListDelegate : FennoDex.Delegate.UIDelegate
{
    public UIHeroSmeltItemController rootCtrl;
    public void onClick(UnityEngine.GameObject obj)
    {
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        Dictionary<string, object> param = new Dictionary<string ,object>();
        if (scene == "Home")
        {
            UnityEngine.GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as UnityEngine.GameObject;
            GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
            ev.Param.Add("uiName", "UIHeroSmeltList");
            ev.Param.Add("bundleName", "Global");
            ev.Param.Add("param", rootCtrl.rootCtrl.openType);

            EventManager.Instance.pushEvent(ev, root);
        }
    }
}
