/*
 * Chip inventory screen with two grids, one for equipment chips and one for hero chips. Each
 * OnEnable builds one icon per entry of the EquipChipList and HeroChipList variables and gives
 * every icon this controller as uiRoot. OnDisable destroys those icons, so each opening reflects
 * the current lists. Update shows the count for whichever backing panel is active, and opening
 * also stores the bag's NewChip value in PlayerPrefs.
 */
using System;
using FennoDex.Util;
using UnityEngine;
using FennoDex.Model.Service;
using FennoDex.Resource;
using Object = System.Object;
using String = System.String;
using FennoDex.Application;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;


public class UIEquipChipController : UIController
{
	public UnityEngine.Object itemPrefab;
	public UnityEngine.Object heroitemPrefab;
	public Transform gridTransform;
	public Transform heroGirdTransform;
	public GameObject viewCamera;

	public UILabel hasChipNum;
	public UILabel allChipNum;

	public Transform diban1;
	public Transform diban2;

	private GameObject[] item1;
	private GameObject[] item2;

	public DChip chipData{ get; set;}

	public IEquip equipSpec{ get; set;}

	private int equipNum;
	private int heroNum;

	private void Start()
	{
		initBackground();
	}

	private void OnEnable()
	{
		var chipList = FennoDexApplication.Instance.Variables["EquipChipList"] as List<DChip>;
		
		equipNum = chipList.Count;

		item1 = new GameObject[equipNum];
		
		// The loop index is 1-based, so icons are named "1", "2" and so on, while the array and
		// list are read at i - 1.
		for(int i = 1; i <= equipNum; i++)
		{
			item1[i- 1] = Instantiate(itemPrefab) as GameObject;
			
			LuaUtil.initGameObject(item1[i - 1],gridTransform,i.ToString());
			
			var itemCtrl = item1[i - 1].GetComponent<UIEquipChipIconController>();

			itemCtrl.uiRoot = this;
			
			var data = chipList[i-1];
			
			string refId = data.RefId;
			
			var spec = FennoDexApplication.getSpecItem<IEquip>(refId);
			
			itemCtrl.setInfo(data,spec,i);
			
			// Reposition runs after each icon, so the grid is laid out again on every iteration.
			gridTransform.gameObject.GetComponent<UIGrid>().Reposition();
		}
		
		var chipList1 = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;
		
		heroNum = chipList1.Count;
		
		item2 = new GameObject[heroNum];
		
		
		for(int i = 1; i <= heroNum; i++)
		{
			item2[i-1] = Instantiate(heroitemPrefab) as GameObject;
			
			LuaUtil.initGameObject(item2[i-1],heroGirdTransform,i.ToString());
			
			var itemCtrl = item2[i-1].GetComponent<UIHeroChipItemController>();

			itemCtrl.uiRoot = this;
			
			var data = chipList1[i-1];
			
			string refId = data.RefId;
			
			var heroSpec = FennoDexApplication.getSpecItem<IHero>(refId);

			itemCtrl.heroSpec = heroSpec;
			
			itemCtrl.setData(data);
			
			heroGirdTransform.gameObject.GetComponent<UIGrid>().Reposition();
		}

		var bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        // Saves NewChip under "ui-chip-mark" before asking the main UI to refresh its chip icon.
        PlayerPrefs.SetInt("ui-chip-mark", (int)bag.NewChip);

		UIMainController.Instance.updateChipIcon();
	}

    void Update()
    {
        if (diban1.gameObject.activeInHierarchy)
        {
            hasChipNum.text = equipNum.ToString();
            // The total is the fixed text "99" for both panels.
            allChipNum.text = "99";
        }
        else if(diban2.gameObject.activeInHierarchy)
        {
           hasChipNum.text = heroNum.ToString();
           allChipNum.text = "99";
        }

    }
	
	/// <summary>
	/// The item arrays come from OnEnable, which Unity runs before OnDisable.
	/// </summary>
	private void OnDisable()
	{
		for(int i = 0; i<item1.Length; i++)
		{
			DestroyImmediate(item1[i]);
		}
		
		for(int i =0; i<item2.Length; i++)
		{
			DestroyImmediate(item2[i]);
		}
	}
}
