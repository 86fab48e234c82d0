/*
 * Watches the city's slot type every frame and calls onClose or onOpen when it changes. Update
 * waits until the BuildingList variable exists, then caches the city controller and its build
 * mark's text mesh on first use. A change to 1 calls onClose. A change to 3 calls onOpen only
 * while the building count differs from the global building limit. Subclasses supply both hooks.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.UI;
using com.model.thrift.game;
using System.Collections.Generic;
using FennoDex.Application;
using com.model.bean;
using com.model.thrift.@global;
/*Slot3和Slot1之间切换*/
public class SlotTimingAction : FrameAction
{
    private TextMesh text;
    public GameObject cityObject;
    protected HomeController cityCtrl;
    /// <summary>
    /// Starts at 0, so the first slot type seen, if 1 or 3, triggers a hook; any other value is
    /// recorded without a call.
    /// </summary>
    private int oldType = 0;
	
	DGlobalProfile global;

    public override void execute(IEvent e)
    {
        base.execute(e);
		global = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
    }

    void Update()
    {
        if (Finished || isPaused)
        {
            return;
        }
        if (FennoDexApplication.Instance.Variables.ContainsKey("BuildingList"))
        {
            if (cityCtrl == null)
            {
                cityCtrl = cityObject.GetComponent<HomeController>(); 
                BuildingController buildingCtrl = cityCtrl.buildMark;
                text = buildingCtrl.textMesh;
            }
            DCity dcity = cityCtrl.data;
            List<DBuilding> buildings = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
            if (dcity.SlotType != oldType)
            {
                if (dcity.SlotType == 1)
                {
                    onClose();
                }
                else if (dcity.SlotType == 3 && buildings.Count != global.BuildingLimit)
                {
                    onOpen();
                }
                oldType = dcity.SlotType;
            }
        }
       
    }

    protected virtual void onClose()
    {

    }

    protected virtual void onOpen()
    {

    }
}
