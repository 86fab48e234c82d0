/*
 * Gift panel controller that only keeps the UIKingDetailController handed to setData; its init and
 * enable hooks do nothing.
 */
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class UIGiftController : UIController
{
	public UIInput put;

	public UIGiftController()
	{
	}

	public UIKingDetailController rootCtrl
	{
		get;
		set;
	}

	public void init(object param)
	{
	}

	public void setData(UIKingDetailController ctrl)
	{
		rootCtrl = ctrl;
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}
}
