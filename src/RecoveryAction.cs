/*
 * Counts down a tired hero's recovery time on a building info item. execute takes the hero data
 * and item controller from the event, falling back to a UIBuildingInfoItemController on the same
 * GameObject. Update runs every frame, showing the recovery object with the remaining time until
 * RecoverTime is reached. At that point it un-grays the hero, marks the item finished, hides the
 * recovery object and finishes the action.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using com.model.thrift.game;
using FennoDex.Util;

using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;

public class RecoveryAction : FrameAction
{
	public UILabel text;
	private UIBuildingInfoItemController itemCtrl;
	private DHero heroData;
	public GameObject recovery;
	
	public RecoveryAction()
	{
	}
	
	public override void execute(IEvent e)
	{
		base.execute(e);
		heroData = e.Param["BuildingItemHeroData"] as DHero;
		itemCtrl = e.Param["UIBuildingInfoItemController"] as UIBuildingInfoItemController;
		this.initItem();
	}
	
	private void initItem()
	{
		// The fallback applies only when the event did not carry a controller of that type.
		if( itemCtrl == null )
		{
			itemCtrl = GetComponent<UIBuildingInfoItemController>();
		}
		
	}
	
	/// <summary>
	/// Unity calls Update each frame while the component is enabled. It does nothing until execute
	/// has supplied an item controller.
	/// </summary>
	private void Update()
	{
		if( itemCtrl == null)
		{
			return;
		}
		if(itemCtrl.recoveryFinsh == true)
		{
			return;
		}
		// Once recoveryFinsh is set, later frames return early while it stays true, so the
		// finishing steps below are not repeated.
		if(heroData == null || !heroData.TiredState || itemCtrl.recoveryFinsh == true)
		{
			return;
		}

		if(heroData.TiredState == true)
		{
			// Compares against the application's global time. With RecoverTime 1000 and a global
			// time of 1000, the hero counts as recovered.
			if(heroData.RecoverTime <= FennoDexApplication.Instance.getGlobalTime())
			{
				if(itemCtrl.heroCtrl != null)
				{
					itemCtrl.heroCtrl.isGray = false;
				}
				itemCtrl.recoveryFinsh = true;
				recovery.SetActive(false);
				finish();
			}
			else
			{
				recovery.SetActive(true);
				// The label is rewritten every frame from RecoverTime via getTimeString.
				string timeStr = FennoDex.Util.LuaUtil.getTimeString(heroData.RecoverTime);
				text.text = timeStr;
			}
		}
	}								
	
	private void onFinish()
	{
		HttpRequest req = HttpRequest.createInstance(typeof(MHeroOperation));
		req.HandleMessage = this.handleHttpMessage;
		MHeroOperation data = req.RequestData as MHeroOperation;
		
		data.OpType = MHeroOperationConstants.REVIVE_HERO;
		data.HeroId = heroData.Id_I;
		HttpTransport.Instance.post(req);
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MHeroOperation service = MessageUtil.getResponseData(req) as MHeroOperation;
		if(service.ResHero != null)
		{
			K0Util.instance.updatePlayerData("HeroList", service.ResHero);
		}	

		K0Util.instance.checkMessageExtension(service);
	}
}
