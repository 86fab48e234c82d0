/*
 * Validates a typed name and sends one of three rename requests: changing the king's name,
 * changing the guild's name, or saving the first king name with a sex choice. The rename kind
 * comes from the UIKingNameController on uiRoot and is kept in type. handleHttpMessage later reads
 * type to decode the reply, update player data and refresh the labels that show the name.
 * checkName and getStringLength decide whether a name may be sent at all.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Event;
using TELROLIX.Native;

public class SaveNameDelegate : UIDelegate {
	
	public GameObject uiRoot = null;
	
	public UIInput playerName;
	
	/// <summary>
	/// Holds the rename kind copied from the controller at click time. handleHttpMessage reads it
	/// when the reply arrives, so it must still match the request being answered.
	/// </summary>
	public string type;
	
	public void onClick(GameObject obj){
		
		// Validation runs first, so a rejected name sends no request and leaves type unchanged.
		if(!checkName()){
			return;
		}
		
		//帮主命名
		UIKingNameController ctrl = uiRoot.GetComponent<UIKingNameController>();
		type = ctrl.type;

		// change_king_name and change_guild_name each need at least one of their own bag item.
		// save_king_name needs no item and also sends the player id and the chosen sex. Any other
		// type sends nothing and shows no waiting indicator.
		if(type.Equals("change_king_name")){
			
			long num = LuaUtil.getItemNumInBag("prop-66");
			
			// A count of zero or less shows the not-enough error and returns before any request is
			// built.
			if(num <= 0){
				UIManager.Instance.popErrorDlg("ui.confirm.error.change name prop is not enough");
				return ;
			}
			
			HttpRequest req = HttpRequest.createInstance(typeof(MPlayerNamedOperation));
			req.HandleMessage = handleHttpMessage;
			
			MPlayerNamedOperation reqData = req.RequestData as MPlayerNamedOperation;
			reqData.OpType = MPlayerNamedOperationConstants.CHANGE_NAME;
			reqData.ResName = playerName.value;
			
			HttpTransport.Instance.post(req);
			
			UIManager.waiting.show();
		}else if(type.Equals("change_guild_name")){
			
			long num = LuaUtil.getItemNumInBag("prop-67");
			
			if(num <= 0){
				UIManager.Instance.popErrorDlg("ui.confirm.error.change name prop is not enough");
				return ;
			}
			
			HttpRequest req = HttpRequest.createInstance(typeof(MGuildOperation));
			req.HandleMessage = handleHttpMessage;
			
			MGuildOperation reqData = req.RequestData as MGuildOperation;
			reqData.OpType = MGuildOperationConstants.CHANGE_NAME;
			reqData.GuildName = playerName.value;
			
			HttpTransport.Instance.post(req);
			
			UIManager.waiting.show();
		}else if(type.Equals("save_king_name")){
			
			HttpRequest req = HttpRequest.createInstance(typeof(MPlayerNamedOperation));
			req.HandleMessage = handleHttpMessage;
			
			MPlayerNamedOperation reqData = req.RequestData as MPlayerNamedOperation;
			DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			
			reqData.OpType = MPlayerNamedOperationConstants.SAVE_PLAYER_NAME;
			reqData.PlayerId = playerData.Id_I;
			reqData.ResName = playerName.value;
			reqData.PlayerSex = ctrl.chooseSex;
			
			HttpTransport.Instance.post(req);
			
			UIManager.waiting.show();
		}
	}
	
	private void handleHttpMessage(IRequest req){
		
		// The branch is picked by the type stored in onClick. Each branch merges the returned data
		// into player data and updates the name labels.
		if(type.Equals("change_king_name")){
			
			MPlayerNamedOperation resData = MessageUtil.getResponseData(req) as MPlayerNamedOperation;
			DPlayerProfile playerData = resData.PlayerProfile;
			DPlayerKingdom kingData = resData.PlayerKingdom;
			// The prop list is merged only when the response carries one.
			if(resData.ResPropList != null){
				K0Util.instance.updatePlayerDataList("PropList",resData.ResPropList);
			}
			
			K0Util.instance.updatePlayerData(playerData);
			K0Util.instance.updatePlayerData(kingData);
			UIMainController.Instance.updatePlayerName(playerData);
			
			// After one UI level is popped, the current UI is expected to be the king detail
			// screen, and its name label gets the typed value.
			UIManager.Instance.popUI(1,false);
			GameObject ui = UIManager.Instance.getCurUI();
			UIKingDetailController ctrl = ui.GetComponent<UIKingDetailController>();
			ctrl.kingName.text = playerName.value;
			
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"NickName",playerData.NickName_K);
		}else if(type.Equals("change_guild_name")){
			
			MGuildOperation resData = MessageUtil.getResponseData(req) as MGuildOperation;
			DGuild guildData = resData.Guild;
			
			if(resData.ResPropList != null){
				K0Util.instance.updatePlayerDataList("PropList",resData.ResPropList);
			}
			
			K0Util.instance.updatePlayerData(guildData);
			
			UIManager.Instance.popUI(1,false);
			GameObject ui = UIManager.Instance.getCurUI();
			UIGuildIManageController ctrl = ui.GetComponent<UIGuildIManageController>();
			ctrl.guildName.text = playerName.value;
			
			GuildSceneController sceneCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as GuildSceneController;
			sceneCtrl.guildUI.guildName.text = playerName.value;
		}else if(type.Equals("save_king_name")){
			
			MPlayerNamedOperation resData = MessageUtil.getResponseData(req) as MPlayerNamedOperation;
			
			// The server's echo of the name decides success. A null or empty ResName, or one that
			// differs from the typed name, is shown as a duplicated-name error and no player data
			// is changed.
			if(resData.ResName == null || resData.ResName.Equals(string.Empty) 
				|| !playerName.value.Equals(resData.ResName)){
				
				GameEvent eve = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
				eve.Param.Add("message","ui.confirm.error.duplicatedName");
				EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
			}else{
				
				K0Util.instance.updatePlayerData(resData.PlayerProfile);
				K0Util.instance.updatePlayerData(resData.PlayerKingdom);
				UIMainController.Instance.updatePlayerName(resData.PlayerProfile);
				UIMainController.Instance.setKingHeadTexture();
				
				UIManager.Instance.popUI(2,false);
				
				LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"NickName",resData.PlayerProfile.NickName_K);
				NativeCaller.submitLoginGameRole("2");
			}
		}
		
		UIManager.waiting.hide();
	}
	
	private bool checkName(){
		
		// Checks run in this order: empty, whitespace, length, legality. The first failure stops
		// the rest. The first three push a COMMON_ERROR event, while a true result from
		// LuaUtil.isStringtLegality rejects the name without an event being pushed here.
		if(playerName.value == null || playerName.value.Equals(string.Empty)){
			
			GameEvent eve = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
			eve.Param.Add("message","ui.confirm.error.emptyName");
			EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
			
			return false;
		}
		
		// The pattern matches a leading newline-then-carriage-return pair or any whitespace
		// anywhere, so a name such as "a b" is rejected.
		Regex reg = new Regex("^\\n\\r|\\s");
		if(reg.IsMatch(playerName.value)){
			
			GameEvent eve = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
			eve.Param.Add("message","ui.word.invalid");
			EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
			
			return false;
		}
		
		int strLength = getStringLength(playerName.value);
		// Names with up to 16 units, as counted by getStringLength, pass. That allows 16 ASCII
		// characters or 8 non-ASCII ones.
		if(strLength > 16){
			
			GameEvent eve = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
			eve.Param.Add("message","ui.confirm.error.too.longer");
			EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
			
			return false;
		}
		
		if(LuaUtil.isStringtLegality(playerName.value)){
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// ASCIIEncoding turns each non-ASCII character into byte 63 ('?'), and each 63 adds one extra
	/// unit. For example, "ab" plus one Chinese character gives bytes 97, 98, 63 and a length of 4.
	/// A literal '?' also counts as two.
	/// </summary>
	public int getStringLength(string str){
		
		if(str.Equals(string.Empty)){
			return 0;
		}
		
		int length = 0;
        ASCIIEncoding al = new ASCIIEncoding();
        byte[] ba = al.GetBytes(str);
		
        for (int i = 0; i <= ba.Length - 1; i++){
            //非ASCII字符按两个长度计算
            if (ba[i] == 63){
                length++;
            }
            length++;
        }
		
		return length;
	}
}
