/*
 * Stores the UIUndergroundInfoController passed to init in both transData and underCtrl. A param
 * of any other type leaves underCtrl null.
 */
using UnityEngine;

using FennoDex.Application;
using FennoDex.Util;

public class UIBottomTimeController : UIController
{
    public UIUndergroundInfoController underCtrl { get; set; }

    void Start ()
    {
    }

    public override void init (object param)
    {
        transData = param;
        underCtrl = param as UIUndergroundInfoController;
    }
}
