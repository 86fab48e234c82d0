/*
 * handleMessage turns an MSocialOperation response into a friend hero popup. When the response's
 * AssistList is not null, the list becomes the "param" of a Game.PopUI event for
 * "UIWorldFriendHeroList" from the World bundle, pushed onto the application object. A null list
 * opens nothing. The waiting indicator is hidden in both cases.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenFriendAssistDelegate : FennoDex.Delegate.UIDelegate
{
    public GameObject uiRoot;
    private DHero friendHeroData;

    public void onClick(GameObject obj)
    {
    }

    private void handleMessage(IRequest req)
    {
        MSocialOperation resp = MessageUtil.getResponseData(req) as MSocialOperation;
        
        List<DHero> list = resp.AssistList;

        if(null != list)
        {
            UIFriendKingListItemController dlgCtrl = uiRoot.GetComponent<UIFriendKingListItemController>();
            GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
            ev.Param.Add("uiName", "UIWorldFriendHeroList");
            ev.Param.Add("bundleName", "World");
            ev.Param.Add("param", list);

            EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);
        }

        FennoDex.UI.UIManager.waiting.hide();
    }
}
