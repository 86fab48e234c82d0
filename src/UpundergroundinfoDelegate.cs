/*
 * Moves the underground info panel up one dungeon layer. rootLayer stays 0 until first use, when
 * it takes the layer of the DungeonController passed in transData. Each click then shows the
 * dungeon one layer lower in number, stopping at layer 1.
 */
using UnityEngine;
using FennoDex;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.Network.Http;
using com.fennodex.framework.message.common;
using FennoDex;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using System.Collections.Generic;
using LitJson;
using com.fennodex.framework.message.common;
using com.message.thrift.city;

public class UpundergroundinfoDelegate : UIDelegate {


    public GameObject rootctrl;
    private UIUndergroundInfoController rootCtrl;

    public void onClick(GameObject obj)
    {
        if (rootCtrl == null)
        {
            rootCtrl = rootctrl.GetComponent<UIUndergroundInfoController>();
        }

        List<DDungeon> dung = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;

        DungeonController controller=rootCtrl.transData as DungeonController;
		if(rootCtrl.rootLayer==0){
			rootCtrl.rootLayer=controller.data.Layer;
		}
        // From layer 3 the panel shows layer 2. From layer 1 the target would be 0, which is below
        // 1, so the click does nothing and rootLayer is kept.
        int id =  rootCtrl.rootLayer- 1;
        //小于1 禁掉
		if(id<1){
			return ;
		}

        // If no dungeon in DungeonList has that layer, dungeonInfo is called with null.
        DDungeon tdata = null;
        foreach (DDungeon d in dung)
        {
            if (d.Layer == id)
            {
                tdata = d;
                break;
            }
        }
		rootCtrl.dungeonInfo(tdata);
		rootCtrl.rootLayer=id;
    }
}
