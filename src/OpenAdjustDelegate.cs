/*
 * Removes the hero models from every prepare slot and then opens the "UIPvpzhenrong-3" popup from
 * the PvpScene bundle. If uiRoot carries a UIPvpPrepareController, the slots under its single
 * anchor are cleared. Otherwise uiRoot is treated as the enemy prepare screen, and the slots under
 * both anchor1 and anchor2 are cleared. The popup event goes to the stored "PvpSceneRoot" object
 * in either case.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;

public class OpenAdjustDelegate : UIDelegate {
	
	public GameObject uiRoot;
	public OpenAdjustDelegate() : base()
	{
	}
	
    public void onClick(GameObject obj)
    {
		UIPvpPrepareController prepareTopCtrl = uiRoot.GetComponent<UIPvpPrepareController>();
		if(prepareTopCtrl != null) {
			for (int i = 0; i < prepareTopCtrl.anchor.childCount; i++)
            {
				Transform anchor = prepareTopCtrl.anchor.GetChild(i);
                // Each anchor child must hold its slot object as its first child; an anchor with
                // no children makes GetChild(0) throw.
                Transform root = anchor.GetChild(0);

                UIPvpPrepareItemController itemCtrl = root.GetComponent<UIPvpPrepareItemController>();
                itemCtrl.destoryHero();
		    }
		} else {
			// This branch is reached only when uiRoot has no UIPvpPrepareController, so uiRoot
			// must then carry a UIPvpEnemyPrepareController.
			UIPvpEnemyPrepareController enemyCtrl = uiRoot.GetComponent<UIPvpEnemyPrepareController>();
			for (int i = 0; i <enemyCtrl.anchor1.childCount; i++)
            {
				Transform anchor = enemyCtrl.anchor1.GetChild(i);
                Transform root = anchor.GetChild(0);

                UIPvpPrepareItemController itemCtrl = root.GetComponent<UIPvpPrepareItemController>();
                itemCtrl.destoryHero();
            }
		    for (int i = 0; i <enemyCtrl.anchor2.childCount; i++)
            {
				Transform anchor = enemyCtrl.anchor2.GetChild(i);
                Transform root = anchor.GetChild(0);

                UIPvpPrepareItemController itemCtrl = root.GetComponent<UIPvpPrepareItemController>();
                itemCtrl.destoryHero();
		    }
		}

		GameObject parent = FennoDexApplication.Instance.Variables["PvpSceneRoot"] as GameObject;

        GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
        e.Param.Add("uiName", "UIPvpzhenrong-3");
        e.Param.Add("bundleName", "PvpScene");
        EventManager.Instance.pushEvent(e, parent);

    }
}
