/*
 * Base for the backpack tab toggles. Each subclass overrides onClick, calls this base and writes
 * an item count into the backpack's "shijigeshu" label.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.bean.game.spec;
using FennoDex.Application;
using System.Collections.Generic;


public class SwitchBagToggleDelegate : UIDelegate {
	public UIBackpackController uiRoot;
	public List<DGem> gemList {
		get;set;
	}

	private void Start () {
		// Read once in Start from the shared variables; the as cast leaves gemList null if the
		// entry holds another type.
		gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
	}

	
	public virtual void onClick(GameObject obj){

	}
}
