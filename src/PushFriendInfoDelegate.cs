/*
 * Turns a click on a top-three ranking entry into a friend lookup. The clicked object's name is a
 * one-based position that picks an entry; that entry's worship id is sent as a GET_FRIEND request,
 * and the reply opens the friend message screen in chat mode.
 */
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class PushFriendInfoDelegate : UIDelegate
{
    public GameObject root;

    public void onClick(GameObject obj)
    {
        string uin = string.Empty;
        UIHomeRankingController rootCtrl = root.GetComponent<UIHomeRankingController>();
        if (rootCtrl != null)
        {
            // With three VIP entries, name "2" reads index 1 of the VIP list. The king-season
            // branch is reached only when the number exceeds the VIP count but not the king-season
            // count, and a number above both returns without a request.
            if (int.Parse(obj.name) <= rootCtrl.top3VipItemCtrlList.Count)
            {
                uin = rootCtrl.top3VipItemCtrlList[int.Parse(obj.name) - 1].getWorShipId();
            }
            else if (int.Parse(obj.name) <= rootCtrl.top3KingSeasonItemCtrlList.Count)
            {
                uin = rootCtrl.top3KingSeasonItemCtrlList[int.Parse(obj.name) - 1].getWorShipId();
            }
            else
            {
                return;
            }
        }

        // When root has no UIHomeRankingController, the request is posted with an empty friend id.
        HttpRequest request = HttpRequest.createInstance(typeof(MSocialOperation));
        request.HandleMessage = handleHttpMessage;
        MSocialOperation message = request.RequestData as MSocialOperation;
        message.OpType = MSocialOperationConstants.GET_FRIEND;
        message.FriendPlayerId = uin;
        HttpTransport.Instance.post(request);
    }
    
    private void handleHttpMessage(IRequest req)
    {
        MSocialOperation msg = MessageUtil.getResponseData(req) as MSocialOperation;
        GameEvent eventSwitch = LuaUtil.createGameEvent("Game.PopUI");
        eventSwitch.Param.Add("uiName", "UIFriendMessage");
        eventSwitch.Param.Add("bundleName", "Global");
        System.Collections.Generic.Dictionary<string, object> param =
            new System.Collections.Generic.Dictionary<string, object>();
        param.Add("friend", msg.Friend);
		param.Add("type", "chat");
		eventSwitch.Param.Add("param",param);
        EventManager.Instance.pushEvent(eventSwitch, FennoDexApplication.Instance.gameObject);
    }
}
