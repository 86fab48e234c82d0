/*
 * Forwards a click on an icon template item to its icon controller's selectIcon, passing the item
 * itself.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Util;


public class SelectGuildIconDelegate : UIDelegate
{
	public UIGuildIconTemplateItemController rootCtrl;
	
	public void onClick (GameObject obj)
	{
		this.rootCtrl.iconCtrl.selectIcon (rootCtrl);
	}
}
