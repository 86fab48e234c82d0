/*
 * Asks a random friend to open a bed. onClick does nothing while the player is viewing a friend's
 * home. Otherwise it works out the bed id from the names of ancestor objects, picks a friend at
 * random and posts a SEND_MAIL request carrying a type 3 mail with the bed and building ids. When
 * the friend list is empty it fires Game.FriendBed instead. The handler only runs the
 * message-extension check and hides the waiting indicator.
 */
using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;

/**
 * 发送好友开床请求
 */
public class RequestFriendOpenBedDelegate : UIDelegate 
{
	public GameObject uiRoot;
	
	private HomeController homeCtrl;
	
	private string friendId;
	private List<string> materials = new List<string>();
	
	
	public void onClick(GameObject obj)
	{
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		if(isFriendHome == true)
		{
			return;
		}
		// Floor and bed numbers are parsed from game object names, which must be integers. The
		// floor name is 1-based and each floor holds six beds, so floor "3" with bed "2" gives
		// bedId 2 + 2 * 6 = 14.
		int floorNum = int.Parse(transform.parent.parent.parent.parent.gameObject.name) - 1;
		int bedNum = int.Parse(obj.transform.parent.parent.parent.name);
		int bedId = bedNum + floorNum * 6;
		
		UIBuildingInfoItemController infoCtrl = uiRoot.GetComponent<UIBuildingInfoItemController>();
		UIBuildingInfoItemController parentCtrl = obj.transform.parent.parent.gameObject.GetComponent<UIBuildingInfoItemController>();		 
		
		DPlayerProfile dplayer = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		List<DFriend> friendList = FennoDexApplication.Instance.Variables ["FriendList"] as List<DFriend>;
		
		// This is checked before the random pick, which would otherwise have no valid index.
		if(friendList.Count == 0)
		{
			GameEvent e = LuaUtil.createGameEvent("Game.FriendBed");
			EventManager.Instance.pushEventAndExcute(e,uiRoot);
			return;
		}
		
		// Range with int arguments excludes the upper bound, so index is always a valid list
		// position.
		int index = UnityEngine.Random.Range(0, friendList.Count);
		this.friendId = friendList[index].Id_I;
		
		IPlayer iPlayer = FennoDexApplication.getSpecItem<IPlayer>(dplayer.Level_K.ToString ());
		HttpRequest request = HttpRequest.createInstance(typeof(com.message.thrift.city.MMail));
		request.HandleMessage = this.handleMessage;
		
		DMail mail = new DMail();
		mail.Id_I = System.String.Empty;
		mail.GetMailPlayerId = friendId;
		mail.MailContent = System.String.Empty;
		mail.NickName_K = dplayer.NickName_K;
		mail.OwnerId_K = dplayer.Id_I;
		mail.Time = System.String.Empty;
		mail.Type = 3;
		mail.HaveRead = false;
		mail.Materials = materials;
		mail.BedId = bedId.ToString();
		// The building id comes from the panel on uiRoot, while the bed comes from the clicked
		// object's ancestors.
		mail.BuildingId = infoCtrl.data.buildingData.Id_I;
		
		
		MMail msg = request.RequestData as MMail;
		msg.OpType = MMailConstants.SEND_MAIL;
		msg.PlayerId = this.friendId;
		msg.SendMail = mail;
		

		
		HttpTransport.Instance.post(request);
		UIManager.waiting.show ();       
	}
	
	private void handleMessage(IRequest req)
	{
		MMail msg = MessageUtil.getResponseData(req) as MMail;
		
		K0Util.instance.checkMessageExtension(msg);
		UIManager.waiting.hide();
	}
	
	
}
