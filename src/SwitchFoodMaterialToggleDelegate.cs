/*
 * Food-material tab toggle that shows the size of the backpack controller's own foodMateraialList
 * in the count label.
 */
using UnityEngine;
using FennoDex.Event;




public class SwitchFoodMaterialToggleDelegate : SwitchBagToggleDelegate {
	public SwitchFoodMaterialToggleDelegate()
	{

	}
	
	public override void onClick(GameObject obj){
		base.onClick (obj);

		uiRoot.gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = uiRoot.foodMateraialList.Count.ToString();
	}
}
