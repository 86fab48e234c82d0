/*
 * Forwards any click on its widget to the canteen controller's award-collection handler.
 */
using UnityEngine;
using FennoDex.Delegate;

public class CollectCanteenAwardDelegate : UIDelegate 
{
	public UICanteenController rootCtrl;
	
	public  void onClick(GameObject obj)
	{
		rootCtrl.collectCanteenAwardDelegate();
	}
}
