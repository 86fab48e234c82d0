/*
 * Shows the server selection view of the LoginController on loginRoot when clicked.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Application;

public class ToServerDelegate : UIDelegate
{
	public GameObject loginRoot;
	
    public void onClick(GameObject obj)
    {		
		loginRoot.GetComponent<LoginController>().showServer();
    }		
}
