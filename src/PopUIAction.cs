/*
 * Pushes a UI from an asset bundle and initializes its controller. execute shows the waiting
 * indicator and asks UIManager for the UI by bundle and name. When a UI is returned, it sets the
 * optional "Event" callback and calls init with the "param" value or null, also storing that value
 * as transData. It then finishes and hides the indicator.
 */
using UnityEngine;
using System.Collections.Generic ;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;


public class PopUIAction : NormalAction
{
	public PopUIAction()
	{
	}
	
	public override void execute(IEvent e)
	{
		base.execute(e);
		
		UIManager.waiting.show();
		object outputData = null;
		
		string uiName = e.Param["uiName"] as string;
		string bundleName = e.Param["bundleName"] as string;
		GameObject ui = UIManager.Instance.pushUI(bundleName, uiName);
		
		// When pushUI returns null nothing is initialized, but the action still finishes and the
		// indicator is hidden.
		if( ui != null )
		{
			UIController uiCtrl = ui.GetComponent<UIController>();
			if( e.Param.ContainsKey("Event") )
				uiCtrl.uiEvent = e.Param["Event"] as UIController.callBack;
			
			if( e.Param.TryGetValue("param", out outputData) )
			{
				Dictionary<string, object> param = outputData as Dictionary<string, object>;
				uiCtrl.transData = outputData;
				uiCtrl.init(outputData);
			}
			else
				uiCtrl.init(null);
		}

		this.finish();
		
		UIManager.waiting.hide();
	}
}
