/*
 * Claims diamonds from the friend in one friend list row and applies what the server sends back.
 * onClick wraps that friend's id in a one-element list, keeps the row's parent list controller and
 * posts an MSocialOperation request. handleMessage updates the friend and player records and
 * removes the friend from the row's claim list. It then rechecks the list's give and get state,
 * merges any award into player data and hands the award ids to the Lua award collector. itemCtrl
 * must be assigned before a click, because both methods read through it.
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

public class GetDiamondFromFriendDelegate : UIDelegate
{
    private UIFriendListController uiRootCtrl;
    public UIMyFriendListItemController itemCtrl;
    /// <summary>
    /// Rebuilt on every click, so each request names only the friend of this row.
    /// </summary>
    private List<string> friendIdList;
    private List<string> strList;

    public GetDiamondFromFriendDelegate()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        friendIdList = new List<string>();
        friendIdList.Add(itemCtrl.playerData.Id_I);
        // Copied from the row at click time, so the handler reports back to the same list
        // controller.
        uiRootCtrl = itemCtrl.uiRootCtrl;
        HttpRequest httpReq = HttpRequest.createInstance(typeof(MSocialOperation));
        httpReq.HandleMessage = handleMessage;
        MSocialOperation mSOper = httpReq.RequestData as MSocialOperation;
        mSOper.OpType = MSocialOperationConstants.GET_DIAMOND;
        mSOper.FriendIdList = friendIdList;
        HttpTransport.Instance.post(httpReq);
        UIManager.waiting.show();
    }
    private void handleMessage(IRequest req)
    {
        MSocialOperation mGetDiamond = (com.message.thrift.city.MSocialOperation) MessageUtil.getResponseData(req);
        
        if (mGetDiamond.Friend != null)
        {
            K0Util.instance.updatePlayerData(mGetDiamond.Friend);
            itemCtrl.removeGetDiamondList(mGetDiamond.Friend.Id_I);
        }
        
        if (mGetDiamond.PlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(mGetDiamond.PlayerProfile);
            UIMainController.Instance.updateRes();
        }

        // Runs after the friend and profile updates, so it sees the new data, and runs whether or
        // not the response carried either of them.
        uiRootCtrl.judgeGiveandGet();

        if (mGetDiamond.Award != null)
        {
            if (mGetDiamond.Award.PlayerProfile != null)
            {
                K0Util.instance.updatePlayerData(mGetDiamond.Award.PlayerProfile);
            }
            if (mGetDiamond.Award.EquipChipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipChipList", mGetDiamond.Award.EquipChipList);
            }
            if (mGetDiamond.Award.EquipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipList", mGetDiamond.Award.EquipList);
            }
            if (mGetDiamond.Award.GemList != null)
            {
                K0Util.instance.updatePlayerDataList("GemList", mGetDiamond.Award.GemList);
            }
            if (mGetDiamond.Award.MedicaList != null)
            {
                K0Util.instance.updatePlayerDataList("MedicaList", mGetDiamond.Award.MedicaList);
            }
            if (mGetDiamond.Award.PropList != null)
            {
                K0Util.instance.updatePlayerDataList("PropList", mGetDiamond.Award.PropList);
            }
            if (mGetDiamond.Award.HeroChipList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroChipList", mGetDiamond.Award.HeroChipList);
            }
            if (mGetDiamond.Award.BagHeroList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroBagList", mGetDiamond.Award.BagHeroList);
            }
            if (mGetDiamond.Award.BagProfile != null)
            {
                K0Util.instance.updatePlayerData(mGetDiamond.Award.BagProfile);
            }
        }
        // Refreshes the resource display again after the award merge; this also happens when the
        // response had no profile.
        UIMainController.Instance.updateRes();

        // Each nonzero entry among the first three Res values becomes an award id of the form
        // r<index>X<amount>, e.g. Res[1] = 50 adds r1X50, so the collector shows resources
        // alongside the other awarded items. Res is indexed up to 2, so it needs at least three
        // entries.
        if (mGetDiamond.Award != null && mGetDiamond.Award.Res != null)
        {
            if (mGetDiamond.Award.Res[0] != 0)
            {
                mGetDiamond.Award.AwardIdList.Add("r0X" + mGetDiamond.Award.Res[0].ToString());
            }
            if (mGetDiamond.Award.Res[1] != 0)
            {
                mGetDiamond.Award.AwardIdList.Add("r1X" + mGetDiamond.Award.Res[1].ToString());
            }
            if (mGetDiamond.Award.Res[2] != 0)
            {
                mGetDiamond.Award.AwardIdList.Add("r2X" + mGetDiamond.Award.Res[2].ToString());
            }
        }

        if (mGetDiamond.Award != null)
        {
            LuaUtil.collectAward(mGetDiamond.Award.AwardIdList.ToArray(), 1);
        }


        K0Util.instance.checkMessageExtension(mGetDiamond);
        UIManager.waiting.hide();
    }
}
