/*
 * Closes the topmost UI layer.
 */
using FennoDex;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
public class CloseFoodDelegate : UIDelegate
{
	public void onClick(GameObject obj)
	{
        UIManager.Instance.popUI(1);
	}
}
