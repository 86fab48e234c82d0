/*
 * Shows the registration form of the LoginController on loginRoot when clicked.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Application;

public class ToRegisterDelegate : UIDelegate
{	
	public GameObject loginRoot;

	private void onClick(GameObject obj)
	{		
		loginRoot.GetComponent<LoginController>().showRegister();
	}
}
