/*
 * Ends hero-move mode on the home camera and turns off home clicking. It then shows the main UI
 * again and destroys this button's parent object.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;


public class CloseGoHomeHeroDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        GameObject homeRoot = FennoDexApplication.Instance.Variables[ "HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRoot.GetComponent<HomeController>();

        homeCtrl.cameraInst.isMoveHero = false;
        homeCtrl.isClick(false);

        UIMainController.Instance.gameObject.SetActive(true);
        // Destroys the parent rather than this object, so the whole enclosing panel goes away.
        Destroy(transform.parent.gameObject);
    }
}
