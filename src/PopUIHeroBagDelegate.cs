/*
 * Opens the hero rebirth screen from a click, but only for players above level 5; otherwise it
 * shows an error and stops. The screen is pushed by bundleName and uiName and initialised with an
 * empty parameter map.
 */
using System;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using UnityEngine;

public class PopUIHeroBagDelegate : UIDelegate
{
    public String uiName;
    public String bundleName;
    public String transData;

    public void onClick(GameObject obj)
    {
		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		if (profile.Level_K <= 5)
		{
			UIManager.Instance.popErrorDlg("ui.rebirth.overlv5");
			return;
		}

		Dictionary<string, object> param = new Dictionary<string, object>();
		GameObject go = UIManager.Instance.pushUI(bundleName, uiName);
		UIController ctrl = go.GetComponent<UIController>();
		if (ctrl != null)
		{
            UIRebrithHeroController heroCtrl = go.GetComponent<UIRebrithHeroController>();
			heroCtrl.init(param);
			
			// Records the value 2 under the "ui-rebirth" preference, and only when the pushed
			// screen has a UIController.
			PlayerPrefs.SetInt("ui-rebirth", 2);
		}
    }
}
