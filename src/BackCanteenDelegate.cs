/*
 * Forwards any click on its widget to the canteen controller's back handler.
 */
using UnityEngine;
using FennoDex.Delegate;

public class BackCanteenDelegate : UIDelegate 
{
	public UICanteenController rootCtrl;
	
	public  void onClick(GameObject obj)
	{
		rootCtrl.backCanteenDelegate();
	}
}
