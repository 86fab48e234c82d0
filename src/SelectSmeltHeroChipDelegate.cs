/*
 * Forwards a click on a hero chip list item to its controller's onSelectSmellHeroChip.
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

public class SelectSmeltHeroChipDelegate : UIDelegate{
	
	public UIHeroChipListItemController rootCtrl = null;
	
	public void onClick(GameObject obj){
		rootCtrl.onSelectSmellHeroChip();
	}
}
