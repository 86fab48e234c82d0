/*
 * Pushes the UI named by the Inspector fields uiName and bundleName. If the pushed root has a
 * UIController, it passes transData to it both as a field and through init.
 */
using System;
using FennoDex.Delegate;
using FennoDex.Application;
using UnityEngine;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class PopUIDelegate : UIDelegate
{
		public string uiName;
		public string bundleName;
		public string transData;
	
		public PopUIDelegate ()
		{
		}
	
		public void onClick (GameObject obj)
		{
			if (uiName == null) {
				uiName = this.uiName;
			}
		
			if (bundleName == null) {
				bundleName = this.bundleName;
			}
		
			if (transData == null) {
				transData = this.transData;
			}
			GameObject uiRoot = UIManager.Instance.pushUI (bundleName, uiName); 
			UIController ctrl = uiRoot.GetComponent<UIController> ();
			// UIs without a UIController are pushed without any data.
			if (ctrl != null) {
				UIController uicon = uiRoot.GetComponent<UIController> ();
				uicon.transData = transData;
				uicon.init (transData);
			}
			string currentUI = FennoDexApplication.Instance.Variables ["current_scene"] as string;
			object worldRootObj;
			if ("World".Equals (currentUI) && FennoDexApplication.Instance.Variables.TryGetValue ("WorldRoot", out worldRootObj)) {
				GameObject worldRoot = worldRootObj as GameObject;
				WorldController ctrller = worldRoot.GetComponent<WorldController> ();
			}
		}
}
