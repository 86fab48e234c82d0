/*
 * Food tab toggle: after the base handler, it shows how many entries the shared "FoodList"
 * variable holds in the backpack's count label.
 */
using UnityEngine;
using FennoDex.Event;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Application;
using System.Collections.Generic;




public class SwitchFoodToggleDelegate : SwitchBagToggleDelegate {
	public SwitchFoodToggleDelegate()
	{
		
	}
	
	public override void onClick(GameObject obj){
		base.onClick (obj);

		// The entry must be present as a List<DFood>, and its count is read on each click.
		List<DFood> foodList = FennoDexApplication.Instance.Variables["FoodList"] as List<DFood>;


		uiRoot.gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = foodList.Count.ToString();
		
	}
}
