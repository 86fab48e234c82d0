/*
 * Fetches friend data from the server and opens the friend UI with it. onClick posts a
 * RANDOMFRIEND request. handleMessage keeps the recommended list and, when present, the player's
 * own friend list, and updates the returned friend record. It then pushes a Game.PopUI event for
 * UIFriend from the Home bundle to the HomeRoot object, passing both lists and, if a friend record
 * came back, its favourable degree as goodWillValue.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using System.Collections.Generic;
using FennoDex.Util;

public class OpenFriendListDelegate : UIDelegate
{
    private List<DFriend> ownFriendList;
    private List<DFriend> recommendFriendList;
	public OpenFriendListDelegate()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        HttpRequest httpReq = HttpRequest.createInstance(typeof(MSocialOperation));
        httpReq.HandleMessage = handleMessage;
        MSocialOperation mSocialOper = httpReq.RequestData as MSocialOperation;
        mSocialOper.OpType = MSocialOperationConstants.RANDOMFRIEND;
        HttpTransport.Instance.post(httpReq);
        UIManager.waiting.show();
    }
    private void handleMessage(IRequest req)
    {
        MSocialOperation mFriend = (com.message.thrift.city.MSocialOperation) MessageUtil.getResponseData(req) as MSocialOperation;

        // Replaced on every response, so it becomes null if the response carries no recommended
        // list.
        recommendFriendList = mFriend.RandFriendList;

        // The own-friend list is only taken when the response carries it. Otherwise it
        // keeps whatever value the previous click left.
        if (mFriend.FriendList != null)
        {
            ownFriendList = mFriend.FriendList;
        }
        if (mFriend.Friend != null)
        {
            K0Util.instance.updatePlayerData(mFriend.Friend);
        }

        UnityEngine.GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as UnityEngine.GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIFriend");
        evt.Param.Add("bundleName", "Home");
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("ownFriendList", ownFriendList);
        data.Add("recommendFriendList", recommendFriendList);
        if (mFriend.Friend != null)
        {
            data.Add("goodWillValue", mFriend.Friend.FavourableDegree);
        }
        evt.Param.Add("param", data);
        // The event is only queued here with pushEvent, not run at once as pushEventAndExcute
        // does.
        EventManager.Instance.pushEvent(evt, homeRoot);
        K0Util.instance.checkMessageExtension(mFriend);
        UIManager.waiting.hide();

    }
}
