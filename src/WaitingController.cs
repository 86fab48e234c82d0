/*
 * On wake, if no object is set yet, uses its own game object, hides it and registers itself as
 * UIManager.waiting.
 */
using UnityEngine;
using FennoDex.UI;
using FennoDex.Util;

public class WaitingController : InteractionMaskController
{
	private void Awake()
	{
		if(obj == null)
		{
			obj = this.gameObject;
			obj.SetActive(false);
			UIManager.waiting = this;
		}
	}
}
