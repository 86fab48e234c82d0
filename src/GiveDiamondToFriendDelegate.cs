/*
 * Gives diamonds to the friend in one friend list row. onClick posts a GIVE_DIAMOND request with a
 * one-element friend id list and keeps the row's list controller. handleMessage stores the
 * returned friend record, adds the friend to the row's give list, rechecks the list's give and get
 * state and refreshes the goodwill value shown.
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

public class GiveDiamondToFriendDelegate : UIDelegate
{
    private UIFriendListController uiRootCtrl;
    public UIMyFriendListItemController itemCtrl;
    private List<string> friendIdList;

    public GiveDiamondToFriendDelegate()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        friendIdList = new List<string>();
        friendIdList.Add(itemCtrl.playerData.Id_I);
        uiRootCtrl = itemCtrl.uiRootCtrl;
        HttpRequest httpReq = HttpRequest.createInstance(typeof(MSocialOperation));
        httpReq.HandleMessage = handleMessage;
        MSocialOperation mSOper = httpReq.RequestData as MSocialOperation;
        mSOper.OpType = MSocialOperationConstants.GIVE_DIAMOND;
        mSOper.FriendIdList = friendIdList;
        HttpTransport.Instance.post(httpReq);
        UIManager.waiting.show();
    }
    private void handleMessage(IRequest req)
    {
        MSocialOperation mGiveDiamond = (com.message.thrift.city.MSocialOperation) MessageUtil.getResponseData(req);

        if (mGiveDiamond.Friend != null)
        {
            K0Util.instance.updatePlayerData(mGiveDiamond.Friend);
            itemCtrl.addGiveDiamondList(mGiveDiamond.Friend.Id_I);
        }

        // judgeGiveandGet runs even when no Friend came back, while the goodwill value is only set
        // when one did.
        uiRootCtrl.judgeGiveandGet();
        if (mGiveDiamond.Friend != null)
            uiRootCtrl.setGoodWillMethod(mGiveDiamond.Friend.FavourableDegree);

        K0Util.instance.checkMessageExtension(mGiveDiamond);
        UIManager.waiting.hide();
    }
}
