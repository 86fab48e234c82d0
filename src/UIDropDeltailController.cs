/*
 * Lists where a chip can be obtained. On Start it reads the DChip passed in transData, takes the
 * drop list from the equipment spec or hero spec named by its RefId, and creates one detail row
 * per entry, named by its index.
 */
using System;
using UnityEngine;
using FennoDex.Cache;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Application;
using FennoDex.Model.Service;
using Action = System.Action;
using Object = System.Object;
using String = System.String;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIDropDeltailController : UIController
{
	public GameObject dropItem;
	public Transform gridTrans;

	private string[] dropList;

	public DChip chipData{ get; set;}

	private void Start ()
	{
		initBackground ();

		chipData = transData as DChip;

		// RefId must start with "equip" or "hero"; otherwise dropList is never set before the loop
		// below reads it.
		if(chipData.RefId.StartsWith("equip"))
		{
			var equipSpec = FennoDexApplication.getSpecItem<IEquip>(chipData.RefId);
			
			dropList = equipSpec.DropEquipLevel;
		}
		else if(chipData.RefId.StartsWith("hero"))
		{
			var heroSpec = FennoDexApplication.getSpecItem<IHero>(chipData.RefId);
			
			dropList = heroSpec.DropHeroChip;
		}

		for(int i=0;i<dropList.Length;i++)
		{
			var item = Instantiate(dropItem) as GameObject;
			
			LuaUtil.initGameObject(item,gridTrans,i.ToString());
			
			var itemCtrl = item.GetComponent<UIDropDetailsItemController>();
			
			itemCtrl.setDropInfo(dropList[i]);
		}
	}
}
