/*
 * Loads the "Global" bundle at start-up, driving the loading bar from the share of requested
 * bundles that have reported back and finishing once all of them have.
 */
using System;
using System.Collections.Generic;
using LitJson;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.Log;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.UI;

public class ResourceLoadAction : FrameAction
{
	public static bool isLoading = false;
	
	/// <summary>
	/// Number of bundle callbacks received so far.
	/// </summary>
	private long sum = 0;
	
	private List<string> bundleInitList = new List<string>();
	
	public override void execute (IEvent e)
	{	
		base.execute(e);
		
		UIManager.loading.setValue(0);
		
		JsonData p = FennoDexApplication.Instance.Config["string"] as JsonData;
		UIManager.loading.ShowTips(JsonUtil.getString("loading.loadgglobal"));
		
		bundleInitList.Add("Global");
		
		if(bundleInitList.Count == 0)
		{
			finish();
		}
		else
		{
			foreach(string bundleName in bundleInitList)
			{
				ResourceManager.Instance.loadBundle(bundleName,new ResourceManager.Callback(initCallback));
			}
		}
	}
	
	public void initCallback(string name)
	{	
		sum ++;
		
		// Progress is callbacks over requested bundles; with the single "Global" bundle one
		// callback gives 1.0.
		UIManager.loading.setValue( (((float)sum)*1.0f) / bundleInitList.Count);
		
		if(sum == bundleInitList.Count)
		{
			finish();
		}
	}
}
