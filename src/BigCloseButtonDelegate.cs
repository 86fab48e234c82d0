/*
 * On click, pops one UI level through UIManager.popUI with false as the second argument, unlike
 * the true passed after a completed building upgrade.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;

public class BigCloseButtonDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        UIManager.Instance.popUI(1, false);
    }
}
