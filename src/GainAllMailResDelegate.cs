/*
 * Collects the attachments of all mails in one server request, then merges the returned awards
 * into the local player data and redraws the mail box. onClick builds an MMail request with the
 * player id from the shared DPlayerProfile variable and the bag id of the current city, posts it
 * and shows the waiting indicator. handleMessage runs when the response arrives and hides that
 * indicator again. uiRootCtrl must be set before the response arrives, because the handler writes
 * the new mail list into it.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Delegate;
using FennoDex.Event;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Application;

public class GainAllMailResDelegate : UIDelegate
{
	public UIMailBoxController uiRootCtrl = null;
	public GainAllMailResDelegate ()
	{
	}
	
	public void onClick (GameObject obj)
	{
		DPlayerProfile profile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		HttpRequest req = HttpRequest.createInstance (typeof(MMail));
		req.HandleMessage = handleMessage;
		MMail mMail = req.RequestData as MMail;
		mMail.OpType = MMailConstants.GAIN_All_RES;
		mMail.PlayerId = profile.Id_I;
		mMail.BagId = HomeController.getCity (false).BagId;
		HttpTransport.Instance.post (req);
		UIManager.waiting.show ();
	}

	private void handleMessage (IRequest response)
	{
		MMail mailResult = MessageUtil.getResponseData (response) as MMail;
		// Award holds any number of AwardWrapper entries, and each non-null list in each entry is
		// pushed into player data under its own key, with BagHeroList stored under HeroBagList.
		// With a null Award no player data changes, but the mail list below is still replaced and
		// redrawn.
		if (mailResult.Award != null) {
			foreach (com.fennodex.framework.message.common.AwardWrapper award in mailResult.Award) {
				if (award.EquipChipList != null) {
					K0Util.instance.updatePlayerDataList ("EquipChipList", award.EquipChipList);
				}
				if (award.EquipList != null) {
					K0Util.instance.updatePlayerDataList ("EquipList", award.EquipList);
				}
				if (award.GemList != null) {
					K0Util.instance.updatePlayerDataList ("GemList", award.GemList);
				}
				if (award.MedicaList != null) {
					K0Util.instance.updatePlayerDataList ("MedicaList", award.MedicaList);
				}
				if (award.PropList != null) {
					K0Util.instance.updatePlayerDataList ("PropList", award.PropList);
				}
				if (award.BagHeroList != null) {
					K0Util.instance.updatePlayerDataList ("HeroBagList", award.BagHeroList);
				}
				if (award.HeroChipList != null) {
					K0Util.instance.updatePlayerDataList ("HeroChipList", award.HeroChipList);
				}
				if (award.FoodList != null) {
					K0Util.instance.updatePlayerDataList ("FoodList", award.FoodList);
				}
				if (award.PlayerProfile != null) {
					K0Util.instance.updatePlayerData (award.PlayerProfile);
				}
				if (award.BagProfile != null) {
					K0Util.instance.updatePlayerData (award.BagProfile);
				}
			}
		}
		uiRootCtrl.mailList = mailResult.MailList;
		uiRootCtrl.showMailList ();
		UIManager.waiting.hide ();
	}
	
	
}
