using System;
using FennoDex.Application;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Cache;
using FennoDex.Network;
using FennoDex.Network.Action;
using FennoDex.Log;
using FennoDex.Resource;
using FennoDex.Model.Service;
using FennoDex.Network.Transport;
using FennoDex.Graphic.Specify;
using Action = System.Action;
using Object = System.Object;
using String = System.String;
using FennoDex.Extension;
using com.model.thrift.game;
using com.model.bean.game.spec;
using com.model.constant.nums;
using com.model.thrift.online.bo;
using com.model.thrift.online;
using Thrift.Transport;
using Thrift.Protocol;
/// <summary>
/// Only fetches the equip chip controller when enabled; throws if UIRoot has none attached.
/// </summary>
public class UIDesChipComInterfaceController : UIController {

	public GameObject UIRoot;

	void OnEnable()
	{
		var UIEquip = UIRoot.GetComponent<UIEquipChipController>();
	}
}
