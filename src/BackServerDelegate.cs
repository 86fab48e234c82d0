/*
 * On click, calls showStart on the LoginController attached to loginRoot, which must carry that
 * component.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;


public class BackServerDelegate : UIDelegate
{
    public GameObject loginRoot;


    public void onClick(GameObject obj)
    {

        loginRoot.GetComponent<LoginController>().showStart();
    }

}
