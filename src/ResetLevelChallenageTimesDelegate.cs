/*
 * Resets one combat level's challenge count for diamonds. onClick blocks difficulty 2 and above
 * when LevelResetTimes is negative, requires at least 20 diamonds, then asks for confirmation.
 * resetLevel posts RESET_LEVEL for uiRootCtrl.lvData. The handler stores the returned profile and
 * level and shows the level's new challenge count.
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


public class ResetLevelChallenageTimesDelegate : UIDelegate 
{
	public UICombatLevelsController uiRootCtrl;
	
	public void onClick(GameObject obj)
	{
		DPlayerProfile dpp = FennoDexApplication.Instance.Variables ["DPlayerProfile"]  as DPlayerProfile;
		// Only a negative count is rejected, so a count of 0 still passes. Levels below difficulty
		// 2 skip this check entirely.
		if(uiRootCtrl.levelInfo.Difficulty >= 2
			&& uiRootCtrl.lvData.LevelResetTimes < 0)
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.levelResetTimes is not enough");
			return;
		}
		// Exactly 20 diamonds is enough; the confirm dialog appears only in that case.
		if(dpp.CurRes[DResource.DIAMOND_K]>= 20)
		{
			UIManager.Instance.popConfirmDlg("ui.confirmDlg.confirm.reset level or not", resetLevel);
		}
		else
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.diamond is not enough");
		}
	}
	
	private void resetLevel()
	{
		DLevel lvData = uiRootCtrl.lvData;
		
		HttpRequest request = HttpRequest.createInstance
			(typeof(com.message.thrift.battle.MLevelOperation));
		request.HandleMessage = this.handleMessage;
		
		MLevelOperation msg = request.RequestData as MLevelOperation;
		msg.OpType = MLevelOperationConstants.RESET_LEVEL;
		msg.LevelId = lvData.Id_I;
		
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
	private void handleMessage(IRequest req)
	{
		MLevelOperation msg = MessageUtil.getResponseData(req) as MLevelOperation;
		if(msg.PlayerProfile != null)
		{
		K0Util.instance.updatePlayerData(msg.PlayerProfile);
		}

			if(msg.ResLevel != null)
			{
				K0Util.instance.updatePlayerData("WorldLevelList",msg.ResLevel);
		        // The panel's level is replaced so that later resets send the returned level.
		        uiRootCtrl.lvData = msg.ResLevel;
		        uiRootCtrl.curChallenageTimes.text = msg.ResLevel.ChallengeTimes.ToString();
	       	}
				
				K0Util.instance.checkMessageExtension(msg);
		UIManager.waiting.hide();
	}
}
