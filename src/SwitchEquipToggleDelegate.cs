/*
 * Equipment tab toggle: after the base handler, it shows the number of entries in the shared
 * "EquipList" variable in the backpack's count label.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Application;
using System.Collections.Generic;




public class SwitchEquipToggleDelegate : SwitchBagToggleDelegate {
	public SwitchEquipToggleDelegate()
	{

	}

	public override void onClick(GameObject obj){
		base.onClick (obj);

		// The list is read again on every click, so the label shows its size at that moment.
		List<DEquip> equipList = FennoDexApplication.Instance.Variables["EquipList"] as List<DEquip>;

		uiRoot.gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = equipList.Count.ToString();

	}
}
