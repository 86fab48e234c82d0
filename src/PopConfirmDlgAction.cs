/*
 * Shows a generic confirm dialog driven entirely by event parameters. execute can set the dialog
 * name, resolves the "message" key through JsonUtil with format arguments from "param" when given,
 * and stores the optional "confirm" and "cancel" callbacks. onConfirm and onCancel each run the
 * matching callback, then hide the dialog and finish.
 */
using UnityEngine;
using LitJson;

using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;

using FennoDex.UI;

using com.model.thrift.game;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
public class PopConfirmDlgAction : ConfirmAction
{
	public delegate void callBack();
	private callBack confirmDelegate;
	private callBack cancelDelegate;
	private JsonData str;
	
	public PopConfirmDlgAction()
	{
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
		
		if( e.Param.ContainsKey("dlgName") )
			dlgName = (string)e.Param["dlgName"];
		
		// Without a "message" key, no show call is made here.
		if( e.Param.ContainsKey("message") )
		{
			if(this.str == null)
				this.str = FennoDexApplication.Instance.Config["string"] as JsonData;
			
			string message = (string)e.Param["message"];
			if(e.Param.ContainsKey("param"))
				this.show(JsonUtil.getString(message, e.Param["param"] as object[]));
			else
				this.show(JsonUtil.getString(message));
		}
		
		// Both callbacks are reset on every execute, so a callback from an earlier use never
		// carries over. A value of another delegate type also ends up null through the as cast.
		confirmDelegate = e.Param.ContainsKey("confirm") ? e.Param["confirm"] as callBack : null;
		
		cancelDelegate = e.Param.ContainsKey("cancel") ? e.Param["cancel"] as callBack : null;
	}

	protected override void onConfirm()
	{
		if(confirmDelegate != null)
		{
			confirmDelegate();
			// Cleared after the call so the callback fires at most once per execute.
			confirmDelegate = null;
		}

		this.hide();
		
		this.finish();
	}
	
	protected override void onCancel()
	{
		if(cancelDelegate != null)
		{
			cancelDelegate();
			cancelDelegate = null;
		}
		this.hide();
		
		this.finish();
	}
}
