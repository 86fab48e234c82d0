/*
 * Shows an error dialog. execute plays the "error-1" UI sound and, when a "message" key is
 * present, shows its localized text, formatted with "param" arguments when given. Confirm and
 * cancel both just hide the dialog and finish.
 */
using UnityEngine;
using LitJson;

using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;

using FennoDex.UI;

public class PopErrorAction : ConfirmAction
{
	public AudioClip errorClip;
	
	public PopErrorAction()
	{
	}

	protected override void onConfirm()
	{
		this.hide();
		
		this.finish();
	}
	
	protected override void onCancel()
	{
		this.hide();
		this.finish();
	}

	public override void execute (IEvent e)
	{
		base.execute (e);
		AudioManager.instance.playUiSound("error-1", gameObject);	
		object outputData;
		if( e.Param.TryGetValue("message", out outputData) )
		{
			string message = outputData as string;
			JsonData jsonStrings = null;
			if( FennoDexApplication.Instance.Config.TryGetValue("string", out outputData) )
				jsonStrings = (JsonData) outputData;
			
			
			// "param" must be an object array; a value of any other type reaches getString as
			// null.
			if(e.Param.TryGetValue("param", out outputData))
				show(JsonUtil.getString(message, e.Param["param"] as object[]));
			else
				show(JsonUtil.getString(message));
		}
	}
}
