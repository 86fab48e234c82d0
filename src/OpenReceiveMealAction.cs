/*
 * Timed action that shows the receive-meal object only when the global profile has a non-empty
 * EasyAccessWebUrl.
 */
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
using com.model.thrift.global;

public class OpenReceiveMealAction : TimingAction
{
	public GameObject receiveMeal;

    public OpenReceiveMealAction() {
    }

    public override void execute(IEvent e) {
        base.execute(e);
	}

    protected override void handleInvoke(){
        base.handleInvoke();
        Debug.Log("receiveMealAction");
		DGlobalProfile global = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
        // A null or empty URL hides the object, so the entry disappears whenever the server sends
        // no link.
        if (!string.IsNullOrEmpty(global.EasyAccessWebUrl)) {
			receiveMeal.gameObject.SetActive(true);
        } else {
			receiveMeal.gameObject.SetActive(false);
        }
    }
}
