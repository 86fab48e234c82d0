/*
 * Claims diamonds from the selected friends in one MSocialOperation request and applies the reply
 * to the local player data and the friend list UI. onClick posts the request with the controller's
 * get list and shows the waiting overlay. handleMessage merges profile and award data and turns
 * nonzero resource amounts into award ids. It then moves each returned friend from the get list to
 * the give list and hides the overlay.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex;
using FennoDex.Util;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Delegate;

public class QuickGetAndGiveDiamondDelegate : UIDelegate
{
	public UIFriendListController uiRootCtrl;
	
	
	private string[] strArr;
	private int friendCount;
	
	public void onClick (GameObject obj)
	{
	
		UIMyFriendListItemController[] childCtrl = uiRootCtrl.gridTrans1.GetComponentsInChildren<UIMyFriendListItemController> ();
		// Adds to friendCount one for each friend item whose give button is disabled.
		for (int i=0; i<childCtrl.Length; i++) {
			if (childCtrl [i].giveButton.isEnabled == false) {
				friendCount ++;
			}
		}
		
		
		// The request is posted only when the get list or the give list has entries, and it
		// carries only the get list as FriendIdList.
		if (uiRootCtrl.getDiamondFriendIdList.Count != 0 || uiRootCtrl.giveDiamondFriendIdList.Count != 0) {
			HttpRequest req = HttpRequest.createInstance (typeof(MSocialOperation));
			req.HandleMessage = new RequestCallback (handleMessage);

			MSocialOperation mf = req.RequestData as MSocialOperation;
			mf.OpType = MSocialOperationConstants.GET_GIVE_DIAMOND;
			mf.FriendIdList = uiRootCtrl.getDiamondFriendIdList;
			HttpTransport.Instance.post (req);
			UIManager.waiting.show ();
		}
	}
	
	private void handleMessage (IRequest req)
	{
		object obj = MessageUtil.getResponseData (req);
		
		MSocialOperation mc = obj as MSocialOperation;
		if (mc.Friend != null) {
			K0Util.instance.updatePlayerData(mc.Friend);
		}
		if (mc.PlayerProfile != null) {
			K0Util.instance.updatePlayerData (mc.PlayerProfile);
			UIMainController.Instance.updateRes();
		}
		if (mc.Award != null)
		{
			if (mc.Award.PlayerProfile != null)
			{
				K0Util.instance.updatePlayerData(mc.Award.PlayerProfile);
			}
			if (mc.Award.EquipChipList != null)
			{
				K0Util.instance.updatePlayerDataList("EquipChipList", mc.Award.EquipChipList);
			}
			if (mc.Award.EquipList != null)
			{
				K0Util.instance.updatePlayerDataList("EquipList", mc.Award.EquipList);
			}
			if (mc.Award.GemList != null)
			{
				K0Util.instance.updatePlayerDataList("GemList", mc.Award.GemList);
			}
			if (mc.Award.MedicaList != null)
			{
				K0Util.instance.updatePlayerDataList("MedicaList", mc.Award.MedicaList);
			}
			
			if (mc.Award.PropList != null)
			{
				K0Util.instance.updatePlayerDataList("PropList", mc.Award.PropList);
			}
			if (mc.Award.HeroChipList != null)
			{
				K0Util.instance.updatePlayerDataList("HeroChipList", mc.Award.HeroChipList);
			}
			if (mc.Award.BagHeroList != null){
				K0Util.instance.updatePlayerDataList ("HeroBagList",mc.Award.BagHeroList);
			}
			if (mc.Award.BagProfile != null) {
				K0Util.instance.updatePlayerData (mc.Award.BagProfile);
			}
		}
		
		UIMainController.Instance.updateRes();

		
		// Reads mc.Friend only when present, like the update above.
		if (mc.Friend != null) {
			uiRootCtrl.setGoodWillMethod (mc.Friend.FavourableDegree);
		}
		
		if(mc.FriendList != null){
			object []glf = new object[1];
			IConstant constantNumber = FennoDexApplication.getSpecItem<IConstant> ("constant-14");
			if(mc.FriendIdList != null){
				if(mc.FriendIdList.Count>0){
					if(mc.Award != null && mc.Award.Res != null){
						// Each nonzero entry of Res becomes an award id of the form rNXamount,
						// where N is its index. For Res = [0, 30, 0] only "r1X30" is added before
						// collectAward runs.
						if(mc.Award.Res[0] != 0){
							mc.Award.AwardIdList.Add("r0X"+mc.Award.Res[0]);
						}
						if(mc.Award.Res[1] != 0){
							mc.Award.AwardIdList.Add("r1X"+mc.Award.Res[1]);
						}
						if(mc.Award.Res[2] != 0){
							mc.Award.AwardIdList.Add("r2X"+mc.Award.Res[2]);
						}
					}

					if(mc.Award != null){
						LuaUtil.collectAward(mc.Award.AwardIdList.ToArray(), 1);
					}
				}else{
					// A FriendIdList that is present but empty gets an error dialog instead of the
					// award display.
					UIManager.Instance.popErrorDlg ("ui.freind.sendgift.blank");
				}
            }
			// Each friend in the reply is taken out of the get list if it is there and added to
			// the give list. The controller's give id list is cleared after the loop.
			foreach(DFriend friend in mc.FriendList){
				if(uiRootCtrl.getDiamondFriendIdList.Contains(friend.Id_I)){
					uiRootCtrl.myfriendListItme[friend.Id_I].removeGetDiamondList (friend.Id_I);
				}
				uiRootCtrl.myfriendListItme[friend.Id_I].addGiveDiamondList (friend.Id_I);
			}
			uiRootCtrl.giveDiamondFriendIdList.Clear ();
		}
		uiRootCtrl.judgeGiveandGet();
		
		// The overlay is hidden last, after the player data and the friend list UI have been
		// updated.
		K0Util.instance.checkMessageExtension (mc);
		UIManager.waiting.hide();
	}
	
	
}
