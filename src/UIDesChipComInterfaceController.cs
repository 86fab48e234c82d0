/*
 * A UI controller that, each time it is enabled, looks up the UIEquipChipController component on
 * the assigned UIRoot object.
 */
using System;
using FennoDex.Application;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Cache;
using FennoDex.Network;
using FennoDex.Log;
using FennoDex.Resource;
using FennoDex.Model.Service;
using Action = System.Action;
using Object = System.Object;
using String = System.String;
using com.model.thrift.game;
using com.model.bean.game.spec;
using Thrift.Transport;
using Thrift.Protocol;
public class UIDesChipComInterfaceController : UIController {

	/// <summary>
	/// Must be assigned before the object is enabled, because OnEnable reads it.
	/// </summary>
	public GameObject UIRoot;

	void OnEnable()
	{
		var UIEquip = UIRoot.GetComponent<UIEquipChipController>();
	}
}
