/*
 * Medicine tab toggle: after the base handler, it shows the combined size of the shared
 * "MedicaList" and "GemList" in the backpack's count label.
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



public class SwitchMedicaToggleDelegate : SwitchBagToggleDelegate {
	public SwitchMedicaToggleDelegate()
	{

	}

	public override void onClick(GameObject obj){
		base.onClick (obj);

		List<DMedica> medicaList = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;
		List<DGem> gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;

		// The label shows the sum of both lists, so 4 medicines and 3 gems display as "7"; both
		// entries must be present.
		uiRoot.gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = (medicaList.Count+gemList.Count).ToString();
	}
}
