/*
 * Forwards the click to openShop on the assigned UIRebrithHeroController, so rootCtrl has to be
 * assigned before any click.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class OpenShopFromSmeltDelegate : UIDelegate
{
    public UIRebrithHeroController rootCtrl;
    public void onClick(GameObject obj)
    {
        rootCtrl.openShop();
    }
}
