/*
 * Clears one slot of the prepared battle team and redraws the team.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Event;

public class SetTeamDelegate : UIDelegate {
	
	public GameObject uiRoot = null;
	
	public void onClick(GameObject obj){
		
		UICombatPrepareItemController ctrl = uiRoot.GetComponent<UICombatPrepareItemController>();
		
		if(ctrl != null){
			
			Dictionary<string,string> team = null;
			// Creates and stores an empty team dictionary when none exists yet. Removing a missing
			// slot key is then a no-op.
			if(FennoDexApplication.Instance.Variables.ContainsKey("team")){
				team = FennoDexApplication.Instance.Variables["team"] as Dictionary<string,string>;
			}else{
				team = new Dictionary<string,string>();
				LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"team",team);
			}
			
			int index = ctrl.index;
			
			// Slots are keyed by the item's index as a string, so index 2 removes entry "2".
			team.Remove(index.ToString());
			ctrl.uiRoot.SetupTeam();
		}
	}
}
