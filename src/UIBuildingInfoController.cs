/*
 * Shows a building's info panel. init takes a BuildingController, and buildingInfo fills the
 * position with its neighbours, the name, the bonus text, and one attribute ball per
 * BuildAttribute of the IBuilding spec. It also keeps five info items under pageTrans children 0
 * to 4 and gives each the building data and this panel. OnEnable reruns buildingInfo with the
 * stored data once init has run.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Util;

using com.model.bean.game.spec;
using com.model.thrift;
using com.model.thrift.game;

public class UIBuildingInfoController : UIController
{
    public IBuilding spec { get; set; }

    public UILabel rightL;
    public UILabel leftL;
    public UILabel nameL;
    public UILabel posL;
    public UILabel buffL;
    public GameObject attributeBall;
    public Transform attributeTrans;
    public UnityEngine.Object infoItemPrefab;
    public Transform pageTrans;
    public Transform heroAnchor;
    public GameObject viewCamera;
    public BuildingController buildingCtrl { get; set; }
    public DBuilding buildingData { get; set; }
    private GameObject[,] avator;
    [HideInInspector]
    public int posMark;
    private bool isInit;
    public bool mark = false;

    public override void init (object param)
    {
        transData = param;
        buildingCtrl = transData as BuildingController;
        buildingInfo(buildingCtrl.data);
        isInit = true;
    }

    public void buildingInfo (DBuilding buildingData)
    {
        // Variables must hold a bool under isFriendHome. It decides whose building list sets the
        // right-hand bound.
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        List<DBuilding> buildList = HomeController.getBuildingList(isFriendHome);
        // Position is 0-based and is shown 1-based. In a list of 3, Position 0 shows blank, 1, 2
        // and Position 2 shows 2, 3, blank.
        int position = buildingData.Position+1;
        this.buildingData = buildingData;
        JsonData infoLib = FennoDexApplication.Instance.Config["string"] as JsonData;
        string leftE = (position-1).ToString();
        if(position-1 < 1)
            leftE = string.Empty;
        string rightE = (position+1).ToString();
        if (position+1 > buildList.Count)
            rightE = string.Empty;
        rightL.text = rightE;
        leftL.text = leftE;
        posL.text = position.ToString();
       
        nameL.text = JsonUtil.getString("ui.building.name." + buildingData.RefId);

        List<int> bufferList = buildingData.BuffList;

        string buildRefId = buildingData.RefId;
        IBuilding buildingSpec = FennoDexApplication.getSpecItem<IBuilding>(buildRefId);
        int i, j;

        // On a repeat call, the five items created last time are destroyed first.
        if (avator != null)
        {
            for (j = 1; j <= 5; j++)
            {
                DestroyImmediate(avator[0, j - 1].gameObject);
            }
        }
        spec = buildingSpec;
        // Type 6 buildings hide the bonus line by deactivating the label's parent.
        if (buildingSpec.Type == 6)
        {
            buffL.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            buffL.transform.parent.gameObject.SetActive(true);
        }

        buffL.text = JsonUtil.getString("ui.building.extraproperty", buildingSpec.Bonuses);



        attributeTrans.GetComponent<UIGrid>().enabled = true;
        // DestroyImmediate removes the child at once, so childCount falls and the loop ends. A
        // deferred Destroy would leave the count unchanged.
        while (attributeTrans.childCount != 0)
        {
            GameObject childObj = attributeTrans.GetChild(0).gameObject;
            DestroyImmediate(childObj);
        }
        if (attributeTrans.childCount == 0)
        {
            for (i = 0; i < spec.BuildAttribute.Length; i++)
            {
                GameObject tempObj = Instantiate(attributeBall) as GameObject;
                LuaUtil.initGameObject(tempObj, attributeTrans, i.ToString());
                // Each ball's sprite is ui-icon-buff- followed by the attribute value.
                tempObj.transform.FindChild("shuxingqiu").GetComponent<UISprite>().spriteName = "ui-icon-buff-" + spec.BuildAttribute[i];
            }
        }


        avator = new GameObject[1, 5];

        for (i = 0; i < 5; i++)
        {
            Transform childTwo = pageTrans.FindChild(i.ToString());
            int num = childTwo.transform.childCount;
            // A new info item is created only when the slot has no child.
            if (num == 0)
            {
                avator[0, i] = Instantiate(infoItemPrefab) as GameObject;
                LuaUtil.initGameObject(avator[0, i], childTwo, null);
            }

            UIBuildingInfoItemController item = avator[0, i].GetComponent<UIBuildingInfoItemController>();
            // Each call resets tf and firstFrame and points the item at the current building and
            // this panel.
            item.tf = true;
            item.firstFrame = true;
            item.buildingData = buildingData;
            item.uiRoot = this;
        }
    }

    /// <summary>
    /// isInit keeps this from running before init has given buildingData a value.
    /// </summary>
    void OnEnable ()
    {
        if (isInit)
        {
            buildingInfo(buildingData);
        }
    }

    /// <summary>
    /// Sets up the panel background once, on the first frame.
    /// </summary>
    void Start ()
    {
        initBackground();
    }

}
