/*
 * Gem tab toggle: after the base handler, it shows the size of the shared "GemList" in the
 * backpack's count label.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using com.model.bean.game.spec;
using FennoDex.Application;
using System.Collections.Generic;



public class SwitchGemToggleDelegate : SwitchBagToggleDelegate {
	public SwitchGemToggleDelegate()
	{
		
	}
	
	public override void onClick(GameObject obj){
		base.onClick (obj);

		// The list is read again here instead of through the inherited gemList property, so the
		// count comes from the shared variables at click time rather than from Start.
		List<DGem> gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;


		uiRoot.gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = gemList.Count.ToString ();
	}
}
