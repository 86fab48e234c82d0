/*
 * Steps an underground info panel down to the next dungeon layer. The panel's current layer is
 * seeded from the dungeon controller passed to it on the first click. The next layer is looked up
 * in the global dungeon list, and the panel only advances when that layer exists and is not
 * UNOPEN.
 */
using System.Collections.Generic;
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class DownundergroundinfoDelegate : UIDelegate
{
    public GameObject rootctrl;
	private UIUndergroundInfoController rootCtrl;
    public void onClick(GameObject obj)
    {
		if (rootCtrl == null)
        {
			// Controller is fetched once and cached; later clicks reuse it.
			rootCtrl = rootctrl.GetComponent<UIUndergroundInfoController>();
        }
		List <DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
        DungeonController root = rootCtrl.transData as DungeonController;
        // A rootLayer of 0 is treated as unset and replaced with the layer of the dungeon the
        // panel was opened for.
        if (rootCtrl.rootLayer == 0)
        {
            rootCtrl.rootLayer = root.data.Layer;
        }
        int layer = rootCtrl.rootLayer;
        int nextLayer = layer + 1;
        //层
        DDungeon dungeonData = null;
        foreach (var item in dungeonList)
        {
            if (item.Layer == layer + 1)
            {
                dungeonData = item;
                break;
            }
        }
        // Missing or unopened next layer leaves both the panel and rootLayer unchanged, so the
        // click has no effect at the last open layer.
        if ((dungeonData == null) || (dungeonData.ChallenageState == ChallenageState.UNOPEN))
        {
            return; 
        }
        rootCtrl.dungeonInfo(dungeonData);
        //层
        rootCtrl.rootLayer = nextLayer;
    }
}
