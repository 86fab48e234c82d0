/*
 * Opens a soul box on the UISoulBoxManagerController, using the clicked object's name as the box
 * number.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using TELROLIX.Native;
using FennoDex.Network;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

public class SelectSoulBoxDelegate : UIDelegate {
	
	public GameObject uiRoot = null;
	
	public void onClick(GameObject obj){
		UISoulBoxManagerController ctrl = uiRoot.GetComponent<UISoulBoxManagerController>();
		// The object's name must parse as an integer. An object named "3" calls
		// setSoulBoxState(true, 3), and a non-numeric name makes int.Parse throw before the state
		// is set.
		ctrl.setSoulBoxState(true,int.Parse(obj.name));
	}
}
