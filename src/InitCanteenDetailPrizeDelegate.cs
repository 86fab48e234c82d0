/*
 * Forwards any click on its widget to the canteen controller's detail-prize setup handler.
 */
using UnityEngine;
using FennoDex.Delegate;

public class InitCanteenDetailPrizeDelegate : UIDelegate 
{
	public UICanteenController rootCtrl;
	
	public  void onClick(GameObject obj)
	{
		rootCtrl.initDetailPrizeDelegate();
	}
}
