/*
 * Acts once at start and then destroys itself. If the target's curBattle[2] is above zero, it
 * destroys each buff on the target whose spec BuffType is 1 when Param1 is 0, or -1 when Param1 is
 * 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffRemoveController : BuffController {

	// Use this for initialization
	private void Start () {
		base.Start (); 

		//增益/减益buff消除
		type = BuffType.TYPE_REMOVE_BUFF;
		//Param1为0增益buff , 1减益buff
		int value = (int)buffSpec.Param1;
		// Matches are gathered first and destroyed in a second loop, so buffTable is not being
		// enumerated while destroy runs on its entries.
		List<BuffController> buffCtrlRemoveTemp = new List<BuffController>();
		if (targetCtrl.curBattle[2] > 0) {
			if(targetCtrl.buffTable.Count != 0){
				foreach(BuffController buffCtrl in targetCtrl.buffTable){
					if (buffCtrl.buffSpec.BuffType == 1 && value == 0) {
						buffCtrlRemoveTemp.Add(buffCtrl);
					}
					else if(buffCtrl.buffSpec.BuffType == -1 && value == 1){
						buffCtrlRemoveTemp.Add(buffCtrl);
					}
				}

				if(buffCtrlRemoveTemp.Count != 0){
					for(int i=0; i<buffCtrlRemoveTemp.Count; i++){
						buffCtrlRemoveTemp[i].destroy();
					}
				}
			}
		}

		destroy();
	}
}
