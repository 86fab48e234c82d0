/*
 * Fills the first-guardian choice screen. For every guardian spec, init clones itemPrefab under
 * gridTrans and gives the item the shared view camera and this controller. The item then sets
 * itself up from the spec. Items write the picked id into choosenGuardian and their bonus list
 * into guardianTech.
 */
using com.model.thrift.game;
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.UI;
using com.model.bean.game.spec;
using System;
using FennoDex.Application;
using UnityEngine;

public class UIGuardianFirstChooseController : UIController
{

    public UILabel guardianTech;

    public GameObject itemPrefab;

    public Transform gridTrans;

    public Transform viewCamera;

    public string choosenGuardian { get; set; }

    public override void init(object param)
    {
        ICollection<System.Object> specList = FennoDexApplication.getAllSpecItem<IGuardian>();
        foreach (IGuardian spec in specList)
        {
            GameObject guardianObj = Instantiate(itemPrefab) as GameObject;
            LuaUtil.initGameObject(guardianObj, gridTrans, spec.Id);
            UIGuardianFirstChooseItemController itemCtrl = guardianObj.GetComponent<UIGuardianFirstChooseItemController>();
            itemCtrl.cameraTrans = viewCamera;
            // The item uses this back-reference to publish its selection and description once its
            // toggle turns on.
            itemCtrl.uiRootCtrl = this;
            itemCtrl.InitItem(spec);
        }
    }
}
