/*
 * Calls UIManager.popUI with 2 and false when clicked.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;

public class PopChipSyntheicDelegate : UIDelegate
{

		public PopChipSyntheicDelegate ()
		{
		}
	
		public void onClick (GameObject obj)
		{
			UIManager.Instance.popUI (2, false);
		}
}
