/*
 * Requests the goodwill reward and applies the response. onClick posts an MSocialOperation request
 * with only the operation type set, so nothing has to be prepared first. handleHttpMessage updates
 * the player and friend records, merges the award lists into player data and turns nonzero
 * resource amounts into award ids for the Lua award collector. It then passes the friend's
 * favourable degree to uiRootCtrl. uiRootCtrl is used only when the response carries a Friend, but
 * it must be assigned in that case.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
public class GetGoodWillAwardDelegate : UIDelegate
{
    public UIFriendListController uiRootCtrl;
	public GetGoodWillAwardDelegate ()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        HttpRequest httpReq = HttpRequest.createInstance(typeof(MSocialOperation));
        httpReq.HandleMessage = handleHttpMessage;
        MSocialOperation mSOper = httpReq.RequestData as MSocialOperation;
        mSOper.OpType = MSocialOperationConstants.GET_FAVOURABLE_REWARDS;
        HttpTransport.Instance.post(httpReq);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MSocialOperation mMSocialOper = (com.message.thrift.city.MSocialOperation)MessageUtil.getResponseData(req);
        if (mMSocialOper.PlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(mMSocialOper.PlayerProfile);            
            UIMainController.Instance.updateRes();
        }
        if (mMSocialOper.Friend != null)
        {
            K0Util.instance.updatePlayerData(mMSocialOper.Friend);
        }
        // Each award list is written under its own key, except BagHeroList, which goes under
        // HeroBagList. The profile entries replace the stored records.
        if (mMSocialOper.Award != null)
        {
            if (mMSocialOper.Award.PlayerProfile != null)
            {
                K0Util.instance.updatePlayerData(mMSocialOper.Award.PlayerProfile);
            }
            if (mMSocialOper.Award.EquipChipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipChipList", mMSocialOper.Award.EquipChipList);
            }
            if (mMSocialOper.Award.EquipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipList", mMSocialOper.Award.EquipList);
            }
            if (mMSocialOper.Award.GemList != null)
            {
                K0Util.instance.updatePlayerDataList("GemList", mMSocialOper.Award.GemList);
            }
            if (mMSocialOper.Award.MedicaList != null)
            {
                K0Util.instance.updatePlayerDataList("MedicaList", mMSocialOper.Award.MedicaList);
            }
            if (mMSocialOper.Award.PropList != null)
            {
                K0Util.instance.updatePlayerDataList("PropList", mMSocialOper.Award.PropList);
            }
            if (mMSocialOper.Award.HeroChipList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroChipList", mMSocialOper.Award.HeroChipList);
            }
            if (mMSocialOper.Award.BagHeroList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroBagList", mMSocialOper.Award.BagHeroList);
            }
            if (mMSocialOper.Award.BagProfile != null)
            {
                K0Util.instance.updatePlayerData(mMSocialOper.Award.BagProfile);
            }
        }
        // Refreshes the resource display after the award merge, even when no award came back.
        UIMainController.Instance.updateRes();

        // For indices 0 to 2, a nonzero amount adds an id like r2X300 for Res[2] = 300 to
        // AwardIdList, so resources are collected along with the items. Zero amounts add nothing.
        if (mMSocialOper.Award != null && mMSocialOper.Award.Res != null)
        {
            if (mMSocialOper.Award.Res[0] != 0)
            {
                mMSocialOper.Award.AwardIdList.Add("r0X" + mMSocialOper.Award.Res[0].ToString());
            }
            if (mMSocialOper.Award.Res[1] != 0)
            {
                mMSocialOper.Award.AwardIdList.Add("r1X" + mMSocialOper.Award.Res[1].ToString());
            }
            if (mMSocialOper.Award.Res[2] != 0)
            {
                mMSocialOper.Award.AwardIdList.Add("r2X" + mMSocialOper.Award.Res[2].ToString());
            }
        }


        if (mMSocialOper.Award != null)
            LuaUtil.collectAward(mMSocialOper.Award.AwardIdList.ToArray(), 1);


        K0Util.instance.checkMessageExtension(mMSocialOper);

        // The goodwill display is updated last, after award collection, and is left unchanged when
        // no Friend comes back.
        if (mMSocialOper.Friend != null)
            uiRootCtrl.setGoodWillMethod(mMSocialOper.Friend.FavourableDegree);
        UIManager.waiting.hide();


    }
}
