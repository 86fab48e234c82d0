/*
 * Closes the gift view by reinitialising the gift section on the king detail root.
 */
using UnityEngine;
using FennoDex.Delegate;

public class HideConvertGiftDelegate : UIDelegate {
	public UIGiftController uiRoot;
	public void onClick(GameObject obj){
		UIKingDetailController kingDetailCtrl = uiRoot.rootCtrl;
		kingDetailCtrl.initGift();
	}
}
