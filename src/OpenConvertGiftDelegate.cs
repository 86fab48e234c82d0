/*
 * Opens the gift section by calling initGift on the UIKingDetailController attached to uiRoot.
 */
using FennoDex.Delegate;
using UnityEngine;

public class OpenConvertGiftDelegate : UIDelegate
{
	public GameObject uiRoot;

	public OpenConvertGiftDelegate()
	{
	}

	public void onClick(GameObject obj)
	{
		UIKingDetailController component = uiRoot.GetComponent<UIKingDetailController>();
		component.initGift();
	}
}
