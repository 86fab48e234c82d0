/*
 * Builds the building picker panel. On Start it fills a grid with one item per building spec that
 * passes level and attribute filters. It then shows either the rebuild button or the build button,
 * with the matching price. The mode depends on transData: when it holds a BuildingController, the
 * panel rebuilds that building and also lists the materials the rebuild needs; otherwise it builds
 * a new one. setBuildInfo, called with a picked building and its item object, swaps the shown
 * price, hides the highlight on the previous pick and stores the new pick in objClick and
 * buildInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Log;
using FennoDex.Cache;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UICreateBuildingController : UIController
{
	public UnityEngine.Object itemPrefab;
	public Transform reBuildButton;
	public Transform buildButton;
	public GameObject tableObject;
	public UILabel priceLabelR;
	public UILabel priceLabelB;
	public UISprite priceIconR;
	public UISprite priceIconB;
	public UnityEngine.Object material;
    public Transform gridAnchor;
    public GameObject materialBack;

    /// <summary>
    /// Material icons made by the last needMateral call; every call destroys them before it creates
    /// the new set.
    /// </summary>
    protected List<GameObject> itemList = new List<GameObject>();

	private void Start ()
	{
		initBackground();

		var table = tableObject.transform;

		List<IBuilding> buildings = new List<IBuilding>();

		var data = FennoDexApplication.getAllSpecItem<IBuilding> ();

		if(transData!=null)
		{
			var isRebuidBuilding = transData as BuildingController;

		    // Spec of the building being rebuilt; its Level decides which specs are listed below.
		    var buildingSpec = FennoDexApplication.getSpecItem<IBuilding>(isRebuidBuilding.data.RefId);
		    materialBack.SetActive(true);
		    isRebuid = true;
			foreach(IBuilding b in data)
			{
				// Ids must have an integer second segment after '-', or int.Parse throws; for an
				// id "a-12", subId is 12.
				var idParts = b.Id.Split('-');
				var subId = int.Parse(idParts[1]);
				// On rebuild this first pass requires both the current building and b to be
				// level 1.
				if(buildingSpec.Level==1 && b.Level==1 && b.BuildAttribute[0] == 6)
				{
					var item = Instantiate(itemPrefab) as GameObject;

					LuaUtil.initGameObject(item,table,b.Id);

					var itemCtrl = item.GetComponent<UICreateBuildingItemController>();

					itemCtrl.setData(b);
					buildings.Add(b);
				}
			}


			foreach(IBuilding b in data)
			{
				var idParts = b.Id.Split('-');
			    var subId = int.Parse(idParts[1]);

				// Second pass lists specs at the rebuilt building's level whose subId is at most
				// 19, skipping 16; a spec with subId 16 or 20 is left out.
				if(b.Level == buildingSpec.Level && subId <= 19 && subId != 16)
				{
					var item = Instantiate(itemPrefab) as GameObject;
					
					LuaUtil.initGameObject(item,table,b.Id);

					var itemCtrl = item.GetComponent<UICreateBuildingItemController>();

					itemCtrl.setData(b);
					buildings.Add(b);
				}
			}

			tableObject.GetComponent<UIGrid>().Reposition();

			reBuildButton.gameObject.SetActive(true);
			buildButton.gameObject.SetActive(false);

			// Reads buildings[0], so at least one spec must have passed the filters. Every nonzero
			// price overwrites the label, so the last nonzero slot wins: BuildPrice {0, 500, 0}
			// shows 500 with icon "ui-icon-small-2", because the icon index is 1-based.
			for(int i = 1; i<=buildings[0].BuildPrice.Length;i++)
			{
				if( buildings[0].BuildPrice[i-1] != 0 )
				{
					priceLabelR.text = buildings[0].BuildPrice[i-1].ToString();
					priceIconR.spriteName = "ui-icon-small-" + i.ToString();
				    // Runs once per nonzero price; each call discards the previous material icons,
				    // so only one set remains.
				    needMateral(buildings[0]);
				}
			}
		}
		else
		{
		    materialBack.SetActive(false);
		    isRebuid = false;
			foreach(IBuilding b in data)
			{
				var idParts = b.Id.Split('-');
				var subId = int.Parse(idParts[1]);
				if(b.Level == 1 && b.BuildAttribute[0] == 6)
				{
					var item = Instantiate(itemPrefab) as GameObject;

					LuaUtil.initGameObject(item,table,b.Id);

					var itemCtrl = item.GetComponent<UICreateBuildingItemController>();

					itemCtrl.setData(b);
					buildings.Add(b);
				}
			}

			foreach(IBuilding b in data)
			{
				var idParts = b.Id.Split('-');
				var subId = int.Parse(idParts[1]);
				// Build mode ignores any old building's level and lists only level-1 specs.
				if(b.Level == 1 && subId <= 19 && subId != 16)
				{
					var item = Instantiate(itemPrefab) as GameObject;
					
					LuaUtil.initGameObject(item,table,b.Id);
					
					var itemCtrl = item.GetComponent<UICreateBuildingItemController>();
					
					itemCtrl.setData(b);
					buildings.Add(b);
				}
			}

			tableObject.GetComponent<UIGrid>().Reposition();
			
			reBuildButton.gameObject.SetActive(false);
			buildButton.gameObject.SetActive(true);
			
			for(int i = 1; i<=buildings[0].BuildPrice.Length;i++)
			{
				if( buildings[0].BuildPrice[i-1] != 0 )
				{
					priceLabelB.text = buildings[0].BuildPrice[i-1].ToString();
					priceIconB.spriteName = "ui-icon-small-" + i.ToString();

				}
			}
		}
	}

	public GameObject objClick{get;set;}

	public IBuilding buildInfo{get;set;}

	/// <summary>
	/// Price display follows the same last-nonzero rule as Start, writing to the rebuild labels or
	/// the build labels depending on whether transData is set.
	/// </summary>
	public void setBuildInfo(IBuilding buildData, GameObject obj)
	{
		if(transData!=null)
		{
			for(int i = 1; i<=buildData.BuildPrice.Length;i++)
			{
				if( buildData.BuildPrice[i-1] != 0 )
				{
					priceLabelR.text = buildData.BuildPrice[i-1].ToString();
					priceIconR.spriteName = "ui-icon-small-" + i.ToString();
				}
			}
		}
		
		else
		{
			for(int i = 1; i<=buildData.BuildPrice.Length;i++)
			{
				if( buildData.BuildPrice[i-1] != 0 )
				{
					priceLabelB.text = buildData.BuildPrice[i-1].ToString();
					priceIconB.spriteName = "ui-icon-small-" + i.ToString();
				}
			}
		}

		if(objClick!=null)
		{
			// Hides the "kuang" child of the previously picked item, found by name under the
			// table, before the new pick replaces objClick.
			tableObject.transform.FindChild(objClick.name).FindChild("kuang").gameObject.SetActive(false);
		}

		objClick = obj;
	
		buildInfo = buildData;
	}
	public bool isRebuid { get; set; }

	/// <summary>
	/// Rebuilds the material grid for the given building and enables the rebuild button only when
	/// every listed material reports fullNeed.
	/// </summary>
	public void needMateral(IBuilding build)
	{
        int notEnoughChip = 0;//芯片材料不够数目

	    IBuilding building = build;
        if (itemList.Count != 0)
	    {
	        for (int i = 0; i < itemList.Count; i++)
	        {
	            DestroyImmediate(itemList[i]);
	        }
	    }
	    itemList.Clear();
	    for (int i = 0; i < building.RebuildNeedAwardList.Length; i++)
	    {
	        // Entries that are null or the text "null" are skipped, but their index is still used
	        // up, so item names can have gaps.
	        if (building.RebuildNeedAwardList[i] != null && !building.RebuildNeedAwardList[i].Equals("null"))
	        {
	              // Each entry is split on 'X' into an id and an integer count: "aX3" gives
	              // setData("a", 3).
	              var parts = building.RebuildNeedAwardList[i].Split('X');

                var item = Instantiate(material) as GameObject;

	            LuaUtil.initGameObject(item, gridAnchor, i.ToString());

	            var chipCtrl = item.GetComponent<UIBuildingUPItemController>();
	        
	            chipCtrl.setData(parts[0],int.Parse(parts[1]));

                if (!chipCtrl.fullNeed)
                {
                    notEnoughChip++;
                }

                itemList.Add(item);
            }
	    }

	    // Repositions once, after all icons are added, so the grid lays them out together.
	    var grid = gridAnchor.gameObject.GetComponent<UIGrid>();
        grid.Reposition();

        if (notEnoughChip > 0)
        {
            (reBuildButton.GetComponent<UIButton>()).isEnabled = false;
        }
        else
        {
            (reBuildButton.GetComponent<UIButton>()).isEnabled = true;
        }
	}
}
