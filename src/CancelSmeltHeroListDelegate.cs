/*
 * Removes one item from the shared smeltHeroList when its cancel button is clicked. It then hands
 * the list back to the smelt screen controller, which recomputes the hero soul that would be
 * returned. If the list is not stored, the click does nothing.
 */
using UnityEngine;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using System.Collections.Generic;
using com.model.thrift.game;

public class CancelSmeltHeroListDelegate :UIDelegate
{
	public UIHeroSmeltItemController rootCtrl;

	public void onClick(GameObject obj){
		if(FennoDexApplication.Instance.Variables.ContainsKey("smeltHeroList")){
			List<string> smeltHeroList = FennoDexApplication.Instance.Variables["smeltHeroList"] as List<string>;
			rootCtrl.setNoneState();
			// Only the first matching entry is removed. The loop breaks right after Remove, so the
			// enumerator is not advanced over the changed list.
			foreach (string str in smeltHeroList) {
				if(rootCtrl.isChip){
					// Chip entries are stored as "c-" plus the ref id. A chip matches on that
					// prefixed form, and a hero matches only entries without the prefix.
					if(str.Contains("c-" + rootCtrl.refId)){
						smeltHeroList.Remove(str);
						break;
					}
				}else{
					if(!str.StartsWith("c-") && str.Contains(rootCtrl.refId)){
						smeltHeroList.Remove(str);
						break;
					}
				}
			}
			rootCtrl.rootCtrl.smeltHeroList = smeltHeroList;
			rootCtrl.rootCtrl.initWillBackHeroSoul();
		}
	}
}
