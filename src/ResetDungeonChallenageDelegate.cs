/*
 * Resets the dungeon challenge after a confirm dialog. resetDungeonChallenage posts a
 * RESET_DUNGEON_CHALLENAGE level operation for the current city. The handler merges the returned
 * city profile and hero list, adds or updates the returned level in WorldLevelList, removes each
 * level in ResLevelList from it, and then tells the world controller to reset its levels.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using com.message.thrift.battle;
using com.model.thrift.game;
using FennoDex.Event;


public class ResetDungeonChallenageDelegate : UIDelegate 
{
	public UIWorldController uiRootCtrl;
	
	public void onClick(GameObject obj)
	{
		UIManager.Instance.popConfirmDlg ("ui.confirm.text.are you sure to reset the challenage", resetDungeonChallenage);
	}
	
	private void resetDungeonChallenage()
	{
		DCity city = FennoDexApplication.Instance.Variables ["DCity"] as DCity;
		
		HttpRequest request = HttpRequest.createInstance
			(typeof(com.message.thrift.battle.MLevelOperation));
		request.HandleMessage = this.handleMessage;
		
		MLevelOperation msg = request.RequestData as MLevelOperation;
		msg.OpType = MLevelOperationConstants.RESET_DUNGEON_CHALLENAGE;
		msg.CityId = city.Id_I;
		
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
	private void handleMessage(IRequest req)
	{
		MLevelOperation msg = MessageUtil.getResponseData(req) as MLevelOperation;
		if(msg.ResCityProfile != null)
		{
		K0Util.instance.updatePlayerData(msg.ResCityProfile);
		}
		
		if(msg.ResHeroList != null)
		{
		K0Util.instance.updatePlayerDataList("HeroList", msg.ResHeroList);
		}
		
				if(msg.ResLevel != null)
					K0Util.instance.updatePlayerData("WorldLevelList",msg.ResLevel);
				// Levels in ResLevelList are removed rather than updated, so they are already gone
				// from WorldLevelList when resetLevel runs.
				if(msg.ResLevelList != null)
				{
					foreach(DLevel level in msg.ResLevelList)
					{
						K0Util.instance.removePlayerData("WorldLevelList",level);
					}
				}
		
				
				K0Util.instance.checkMessageExtension(msg);
		uiRootCtrl.worldCtrl.resetLevel();
		UIManager.waiting.hide();
	}
}
