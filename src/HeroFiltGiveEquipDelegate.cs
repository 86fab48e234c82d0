/*
 * Quality filter for the equipment-give window. Start finds the UIEquipGiveController three
 * parents up and the three quality toggles. onClick then sends the toggles' on/off states to
 * sortAndFilt.
 */
using System.Collections.Generic;

using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

/// <summary>
/// 赠送装备界面按品级排序(UIEquipGive),都没选择，选择一样
/// </summary>
public class HeroFiltGiveEquipDelegate : UIDelegate
{
	private UIEquipGiveController uiRoot;
	private Dictionary<int, UIToggle> qualityTable = new Dictionary<int, UIToggle> ();

	private void Start()
	{
		// The controller must sit exactly three parents up, and gameObjectParam must hold
		// "quality-0" to "quality-2".
		uiRoot = this.transform.parent.parent.parent.gameObject.GetComponent<UIEquipGiveController> ();
		for (int i = 0; i <= 2; i++) {
			qualityTable.Add(i, gameObjectParam.getValue("quality-"+i).GetComponent<UIToggle>());
		}
	}
	
	public void onClick(GameObject obj)
	{
		int attribute = 0;
		bool[] array = new bool[qualityTable.Count];
		// Array index matches the toggle's quality number, so only quality-1 on gives [false,
		// true, false], and attribute is passed as 0. If Start has not run, the table is empty and
		// an empty array is sent.
		for (int i = 0; i < qualityTable.Count; i++) {
			UIToggle toggle = qualityTable[i];
			if (toggle.value) {
				array[i] = true;
			} else {
				array[i] = false;
			}
		}
		this.uiRoot.sortAndFilt (attribute, array);
	}
}
