/*
 * Opens the player's configured easy-access web page in the system browser, with worldId, playerId
 * and accessToken from the application's shared Variables added as a query string. If the global
 * profile holds no URL, an error dialog appears and nothing opens.
 */
using System;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.thrift.global;
using System.Collections.Generic;
using com.message.thrift.city;
using FennoDex.Application;

public class ReceiveMealDelegate : UIDelegate
{
	private string url;
	
	public void onClick(GameObject obj)
	{
		DGlobalProfile dgp = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		long[] starTiems = LuaUtil.judgeReceiveMeal ();
		
		
		
		// A null URL and an empty URL both stop here, so the string building below never starts
		// from a missing base.
		if (dgp.EasyAccessWebUrl == null || dgp.EasyAccessWebUrl.Length == 0) {
			UIManager.Instance.popErrorDlg("ui.activity.eatbtn.noet");
			return;
		}
	
		// The url field is reset from the profile on every click, so the parameters from an
		// earlier click do not pile up.
		url = dgp.EasyAccessWebUrl;
		
		Dictionary<string,string> urlParams = new Dictionary<string, string> ();
		urlParams ["worldId"] = (string)FennoDexApplication.Instance.Variables ["WorldId"];
		urlParams ["playerId"] =  (string)FennoDexApplication.Instance.Variables ["PlayerId"];
		urlParams ["accessToken"] =(string)FennoDexApplication.Instance.Variables ["Token"];

		
		if (urlParams != null && urlParams.Keys.Count > 0) {
			url += "?";
			foreach (string key in urlParams.Keys) {
				url += key;
				url += "=";
				url += urlParams [key];
				url += "&";
			}
			// Each pair is added with a trailing '&'. Cutting at the last '&' removes only that
			// final separator, so "...accessToken=t&" becomes "...accessToken=t".
			url = url.Remove (url.LastIndexOf ("&"));
		}
		Application.OpenURL (url);
		
		
	}
}
