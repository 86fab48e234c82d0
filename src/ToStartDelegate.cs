using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Network.Socket;
using FennoDex.Application;
using Commons.Collections;
using FennoDex.Structure;

/// <summary>
/// Shows the start screen.
/// </summary>
public class ToStartDelegate : UIDelegate
{
	public GameObject loginRoot;
	
	public void onClick(GameObject obj)
	{		
		loginRoot.GetComponent<LoginController>().showStart();
	}
}
