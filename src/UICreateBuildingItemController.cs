/*
 * Fills one entry of the building picker from an IBuilding spec: its name, a value label, the
 * count of free slots, one attribute ball per build attribute, and a scaled 3D model under anchor.
 * An entry whose spec needs a higher VIP level than the player's shows a VIP badge and has its
 * button disabled.
 */
using System;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Resource;
using String = System.String;
using FennoDex.Util;
using FennoDex.Cache;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UICreateBuildingItemController : UIController
{
	[HideInInspector]
	public IBuilding data;
	public UILabel nameL;
	public UILabel raxL;
	public UILabel headL;
	public UILabel slotL;
	public GameObject vipDi;
	public UILabel vipLabel;

	private GameObject avatorPrefab;
	public Transform anchor;
	public Transform attributeAnchor;
	public GameObject attributeBall;

	private Vector3 avatorSize;
	private Vector3 mySize;
	private GameObject avator;

	private int[] buffList;

	public void setData(IBuilding data)
	{
		vipDi.gameObject.SetActive(false);

		var config = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

		this.data = data;
		avatorPrefab = ResourceManager.Instance.loadFromBundle("Home",data.Prefab) as GameObject;

		var dvip = FennoDexApplication.Instance.Variables["DVip"] as DVip;

		// DVip must already be in Variables; with VipLevel 2 and OpenVipLevel 3, the badge shows
		// and the entry cannot be pressed.
		if (dvip.VipLevel < data.OpenVipLevel)
		{
			vipDi.gameObject.SetActive(true);
			var s = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

			vipLabel.text = JsonUtil.getString("ui.building.vip", data.OpenVipLevel);

            (transform.GetComponent<UIButton>()).isEnabled = false;
		}
        else
		{
			vipDi.gameObject.SetActive(false);
            (transform.GetComponent<UIButton>()).isEnabled = true;
		}

		buffList = data.BuffList;

		avatorSize = avatorPrefab.GetComponent<BoxCollider>().size;
		mySize = gameObject.GetComponent<BoxCollider>().size;

		avator = Instantiate(avatorPrefab) as GameObject;

		// init component
		nameL.text = JsonUtil.getString("ui.building.name." + data.Id);
		raxL.text = JsonUtil.getString("ui.common.rax");
		headL.text = data.Rax.ToString();

		var slotPriceList = data.SlotPriceList;

		// Counts rows of the slot price table whose first three columns are all zero; rows {0,0,0}
		// and {100,0,0} give 1.
		int num = 0;

	    int rows = slotPriceList.GetLength(0);

        for (int i = 0;i<=rows-1;i++)
	    {
	        var r1 = slotPriceList[i, 0];
	        var r2 = slotPriceList[i, 1];
	        var r3 = slotPriceList[i, 2];

	        if (r1 == 0 && r2 == 0 && r3 == 0)
	        {
	            num++;
	        }
	    }
        
	    slotL.text = num.ToString();

		int[] buildCost = data.BuildPrice;
		int[] buff = data.BuffList;
		
		for (int i =0;i<data.BuffList.Length;i++)
		{
            if(buff[i]!=0)
            {
	            break;
            }
		}

		attributeAnchor.GetComponent<UIGrid>().enabled = true;

		// Creates one ball per build attribute, named by its index, with sprite "ui-icon-buff-"
		// plus the attribute value.
		for(int i = 0; i< data.BuildAttribute.Length;i++)
		{

			var ball = Instantiate(attributeBall) as GameObject;
			
			LuaUtil.initGameObject(ball, attributeAnchor, i.ToString());

			ball.transform.FindChild("shuxingqiu").GetComponent<UISprite>().spriteName = "ui-icon-buff-" + data.BuildAttribute[i];
		}

		// init 3d model

		LuaUtil.initGameObject(avator,anchor, "avator");
		exchangeLayer(avator,anchor.gameObject.layer);

		// Scales the model so its collider width equals this entry's width minus 33: an entry
		// width of 233 and a model width of 100 give ratio 2; z stays 1.
		float ratio = (mySize.x - 33) / avatorSize.x;

		avator.transform.localScale = new Vector3(ratio,ratio,1);
	}

	
	/// <summary>
	/// Sets the layer on go and then, depth first, on all its descendants, so the whole model uses
	/// the anchor's layer.
	/// </summary>
	private void exchangeLayer(GameObject go,int mask)
	{
		go.layer = mask; 

		for (int i = go.transform.childCount; i >= 1; i--)
		{
			exchangeLayer(go.transform.GetChild(i - 1).gameObject, mask);
		}
	}
}
