/*
 * Accepts the mail shown in a mail popup and applies the result. onClick reads the mail from
 * uiRootCtrl and picks the request by mail type. Types 0 and 2 claim the mail's attachments with
 * the current player id, while type 1 sends ACCEPT_FRIEND and type 3 sends OPEN_BED, both using
 * the mail's owner id as the player id. Every request also carries the mail id and the bag id from
 * the shared DBag variable. handleMessage merges every award wrapper into player data, removes the
 * mail from the mail box list, redraws the list and pops the popup.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Event;
using com.message.thrift.city;
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using FennoDex.Util;

public class MailAcceptDelegate : UIDelegate
{
    public UIMailPopupController uiRootCtrl;
    /// <summary>
    /// Saved at click time, so handleMessage removes this same mail from the mail box list.
    /// </summary>
    private DMail mailData;
	public MailAcceptDelegate() {
	}
	
	public void onClick(UnityEngine.GameObject obj) {
        mailData = uiRootCtrl.mailData;
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        DBag bagProfile = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        // Any other type value sends nothing and shows no waiting indicator, and the popup stays
        // open; the profile and bag lookups above still run first.
        if (mailData.Type == 0)
        {
            HttpRequest httpReq = HttpRequest.createInstance(typeof(MMail));
            httpReq.HandleMessage = handleMessage;
            MMail mMail = httpReq.RequestData as MMail;
            mMail.OpType = MMailConstants.GAIN_MAIL_RES;
            mMail.PlayerId = playerProfile.Id_I;
            mMail.MailId = mailData.Id_I;
            mMail.BagId = bagProfile.Id_I;
            HttpTransport.Instance.post(httpReq);
            UIManager.waiting.show();
        }
        if(mailData.Type == 1)
        {
            HttpRequest httpReq = HttpRequest.createInstance(typeof(MMail));
            httpReq.HandleMessage = handleMessage;
            MMail mMail = httpReq.RequestData as MMail;
            mMail.OpType = MMailConstants.ACCEPT_FRIEND;
            // For a friend request, the player id sent is the mail's OwnerId_K, not the current
            // player's id.
            mMail.PlayerId = mailData.OwnerId_K;
            mMail.MailId = mailData.Id_I;
            mMail.BagId = bagProfile.Id_I;
            HttpTransport.Instance.post(httpReq);
            UIManager.waiting.show();
        }
        if (mailData.Type == 2) 
        {
            HttpRequest httpReq = HttpRequest.createInstance(typeof(MMail));
            httpReq.HandleMessage = handleMessage;
            MMail mMail = httpReq.RequestData as MMail;
            mMail.OpType = MMailConstants.GAIN_MAIL_RES;
            mMail.PlayerId = playerProfile.Id_I;
            mMail.MailId = mailData.Id_I;
            mMail.BagId = bagProfile.Id_I;
            HttpTransport.Instance.post(httpReq);
            UIManager.waiting.show();
        }
        if (mailData.Type == 3) 
        {
            HttpRequest httpReq = HttpRequest.createInstance(typeof(MMail));
            httpReq.HandleMessage = handleMessage;
            MMail mMail = httpReq.RequestData as MMail;
            mMail.OpType = MMailConstants.OPEN_BED;
            mMail.PlayerId = mailData.OwnerId_K;
            mMail.MailId = mailData.Id_I;
            mMail.BagId = bagProfile.Id_I;
            HttpTransport.Instance.post(httpReq);
            UIManager.waiting.show();
        }
	}
    private void handleMessage(IRequest req)
    {
        MMail mMail = (com.message.thrift.city.MMail)MessageUtil.getResponseData(req) as MMail;
        if (mMail.Award != null)
        {
            // Each wrapper's non-null lists are written under their keys, with BagHeroList stored
            // as HeroBagList, and its profile records replace the stored ones.
            foreach (com.fennodex.framework.message.common.AwardWrapper wrapper in mMail.Award)
            {
                if (wrapper.EquipChipList != null)
                {
                    K0Util.instance.updatePlayerDataList("EquipChipList", wrapper.EquipChipList);
                }
                if (wrapper.EquipList != null)
                {
                    K0Util.instance.updatePlayerDataList("EquipList", wrapper.EquipList);
                }
                if (wrapper.GemList != null)
                {
                    K0Util.instance.updatePlayerDataList("GemList", wrapper.GemList);
                }
                if (wrapper.MedicaList != null)
                {
                    K0Util.instance.updatePlayerDataList("MedicaList", wrapper.MedicaList);
                }
                if (wrapper.PropList != null)
                {
                    K0Util.instance.updatePlayerDataList("PropList", wrapper.PropList);
                }
                if (wrapper.BagHeroList != null)
                {
                    K0Util.instance.updatePlayerDataList("HeroBagList", wrapper.BagHeroList);
                }
                if (wrapper.HeroChipList != null)
                {
                    K0Util.instance.updatePlayerDataList("HeroChipList", wrapper.HeroChipList);
                }
                if (wrapper.FoodList != null)
                {
                    K0Util.instance.updatePlayerDataList("FoodList", wrapper.FoodList);
                }
                if (wrapper.PlayerProfile != null)
                {
                    K0Util.instance.updatePlayerData(wrapper.PlayerProfile);
                }
                if (wrapper.BagProfile != null)
                {
                    K0Util.instance.updatePlayerData(wrapper.BagProfile);
                }
            }
        }
        // The mail is dropped from the local list and the list is redrawn whether or not the
        // response carried awards, before the popup UI is popped.
        uiRootCtrl.mailBoxController.mailList.Remove(mailData);
        uiRootCtrl.mailBoxController.showMailList();
        UIManager.Instance.popUI(1, true);
        UIManager.waiting.hide();

    }
}
