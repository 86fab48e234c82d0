/*
 * Forwards a click on a smelting hero list item to its controller's onSelectSmeltHero.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.thrift.game;

public class SelectSmeltHeroDelegate : UIDelegate {
	
	public UIHeroListItemWithSmeltController rootCtrl = null;
	
	public void onClick(GameObject obj){
		rootCtrl.onSelectSmeltHero();
	}
}
