/*
 * Prop tab toggle: after the base handler, it reads the shared prop, medicine and gem lists and
 * shows the size of the backpack controller's itemList in the count label.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.Application;
public class SwitchPropToggleDelegate : SwitchBagToggleDelegate {

	public SwitchPropToggleDelegate(){

	}

	public override void onClick(GameObject obj){
		base.onClick (obj);
		
		List<DProp> propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
		List<DMedica> medicaList = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;
		List<DGem> gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;


		uiRoot.gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = uiRoot.itemList.Count.ToString();
	}
}
