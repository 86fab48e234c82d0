/*
 * Drives the gem upgrade dialog. init takes the selected DGem stack, looks up its spec and the
 * spec it upgrades into, and shows the cost of one upgrade. increaseGemNum and decreaseGemNum
 * change the requested count and rescale the gem and gold cost labels, enabling the button only
 * while the owned stack covers the cost. upgradeGem checks gold, posts an MGemOperation and shows
 * the waiting indicator. handleHttpMessage applies the returned bag, player and gem records and,
 * when a new gem comes back, pushes the result screen with before and after stacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using com.model.bean.game.spec;
using com.message.thrift.city;

public class UIGemUPController : UIController
{
	public UISprite gemIcon1;
	public UISprite gemIcon2;
	public UILabel needGemNum;
	public UILabel ownGemNum;
	public UILabel upgradeNum;
	public UILabel price;
	public UILabel title;
	public UIButton button;

	private DGem gemData;
	private IGem gemInfo;
	private IGem upgradeGemInfo;

	/// <summary>
	/// Number of upgrades requested; it starts at 1 and decreaseGemNum keeps it at 1 or more.
	/// </summary>
	private int gemNum = 1;
	private int maxGemNum;

	public override void init ( object param )
	{
		LitJson.JsonData str = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;
		gemData = param as DGem;
		gemInfo = FennoDexApplication.getSpecItem<IGem> (gemData.RefId);
		upgradeGemInfo = FennoDexApplication.getSpecItem<IGem> (gemInfo.UpgradeId);

		gemIcon1.spriteName = gemInfo.Icon;
		gemIcon2.spriteName = upgradeGemInfo.Icon;

		needGemNum.text = gemInfo.UpgradeNeeds.ToString ();
		ownGemNum.text = gemData.GemNum.ToString ();
		upgradeNum.text = gemNum.ToString ();
		price.text = gemInfo.UpgradePrice [0].ToString ();

		string gemName1 = JsonUtil.getString ( "ui.gem.name." + gemInfo.Id );
		string gemName2 = JsonUtil.getString ( "ui.gem.name." + upgradeGemInfo.Id );
		title.text = JsonUtil.getString ( title.text, gemInfo.UpgradeNeeds, gemName1, gemName2);

		// Integer division gives how many upgrades the stack can pay for, e.g. 7 owned with 3
		// needed per upgrade gives 2; below one upgrade the button starts disabled.
		maxGemNum = gemData.GemNum / gemInfo.UpgradeNeeds;
		if (maxGemNum <= 0) {
			button.isEnabled = false;
		}
	}

	public void increaseGemNum ()
	{
		gemNum ++;

		upgradeNum.text = gemNum.ToString ();
		// Costs scale linearly: with 3 gems and a price of 50 per upgrade, gemNum 3 needs 9 gems
		// and 150, and the button turns off if 9 exceeds the owned count.
		int needGemNumInt = gemInfo.UpgradeNeeds * gemNum;
		int priceInt = gemInfo.UpgradePrice [0] * gemNum;

		needGemNum.text = needGemNumInt.ToString(); 
		price.text = priceInt.ToString();

		if( needGemNumInt > gemData.GemNum )
		{
			button.isEnabled = false;
		}
		else
		{
			button.isEnabled = true;
		}
	}

	public void decreaseGemNum ()
	{
		gemNum --;
		if (gemNum < 1) {
			gemNum = 1;
		}
		
		upgradeNum.text = gemNum.ToString ();
		int needGemNumInt = gemInfo.UpgradeNeeds * gemNum;
		int priceInt = gemInfo.UpgradePrice [0] * gemNum;
		
		needGemNum.text = needGemNumInt.ToString(); 
		price.text = priceInt.ToString(); 

		if( needGemNumInt > gemData.GemNum )
		{
			button.isEnabled = false;
		}
		else
		{
			button.isEnabled = true;
		}
    }

	public void upgradeGem ()
	{
		DPlayerProfile player = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		// Gold is read from CurRes[0] and compared with the total price for gemNum upgrades; on a
		// shortfall an error dialog is shown and no request is sent.
		if ( gemInfo.UpgradePrice [0] * gemNum > player.CurRes [0] )
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.gold is not enough");
			return;
		}

		DBag bag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		HttpRequest req = HttpRequest.createInstance ( typeof ( MGemOperation ) );
		req.HandleMessage = new RequestCallback(this.handleHttpMessage);

		MGemOperation ceq = req.RequestData as MGemOperation;
		ceq.OpType = MGemOperationConstants.UPGRADE_GEM;
		ceq.BagId = bag.Id_I;
		ceq.GemId = gemData.Id_I;
		ceq.GemNum = gemNum;

		HttpTransport.Instance.post (req);
		// The waiting indicator stays up until handleHttpMessage hides it.
		UIManager.waiting.show ();
	}

	private void handleHttpMessage(IRequest req){
		MGemOperation rep = MessageUtil.getResponseData (req) as MGemOperation;

		if ( rep.ResBag != null)
		{
			K0Util.instance.updatePlayerData( rep.ResBag );
		}
		
		if ( rep.ResPlayer != null)
		{
			K0Util.instance.updatePlayerData( rep.ResPlayer );
			UIMainController.Instance.updateRes ();
		}
		
		// These keys are the ones UIGemUpFinishController.init reads: the consumed gem's stack
		// before and after, and the produced gem's stack before and after.
		Dictionary< string, DGem > dataDic = new Dictionary< string, DGem >();

		dataDic.Add( "oldGemData1" , gemData );
		if ( rep.ResOldGem != null)
		{
			dataDic.Add( "oldGemData2" , rep.ResOldGem );
			K0Util.instance.updatePlayerData( "GemList" , rep.ResOldGem );
		}
		else
		{
			// The whole stack was consumed: an empty DGem stands for it on the result screen.
			dataDic.Add( "oldGemData2" , new DGem() );
			K0Util.instance.removePlayerData( "GemList" , gemData );
		}

		if ( rep.ResNewGem != null)
		{
			// Finds the player's existing stack of the produced gem type before GemList is updated
			// with ResNewGem; if none is owned, a blank DGem carrying only the RefId stands in.
			IList gemList = FennoDexApplication.Instance.Variables["GemList"] as IList;
			DGem preGemData = new DGem();
			preGemData.RefId = rep.ResNewGem.RefId;
			
			foreach( DGem gemData in gemList )
			{
				if( gemData.RefId.Equals( rep.ResNewGem.RefId) )
				{
					preGemData = gemData;
					break;
				}
			}
			
			dataDic.Add( "newGemData1" , preGemData );
			dataDic.Add( "newGemData2" , rep.ResNewGem );
			K0Util.instance.updatePlayerData( "GemList" , rep.ResNewGem );
		
			// The result screen opens only when the response carries a new gem.
			GameEvent ge = LuaUtil.createGameEvent( "Game.PopUI" );
			ge.Param.Add( "uiName", "UIGemUP-OK" );
			ge.Param.Add( "bundleName", "Global" );
			ge.Param.Add( "param" , dataDic );
			EventManager.Instance.pushEvent( ge, FennoDexApplication.Instance.gameObject );
		}
		
		UIManager.waiting.hide ();

	}
}
