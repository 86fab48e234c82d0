/*
 * Fills one drop row for a dungeon. The GameObject's own name, 0 to 2, selects which
 * SpecialAwardList of the IDungeon spec to show and which Time entry to label. dunData must be set
 * before InitItem, which ignores its param. The award item is placed under gridTrans with its
 * quantity labels turned on.
 */
using System.Collections.Generic;
using UnityEngine;

using com.model.bean.game.spec;
using com.model.thrift.game;

using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Util;
using LitJson;

public class UIBottomDropItemController : UIItemController
{
	public Transform[] bossAnchor;
	public Transform viewCamera{get;set;}
	public UIBottomDropController UIBottomCtrl{get;set;}
	public Transform gridTrans;
	public GameObject awardItem;
	public DDungeon dunData{get;set;}
	public UILabel timeName;

	public override void InitItem(object param)
	{

        IDungeon dunSpec = FennoDexApplication.getSpecItem<IDungeon>(dunData.RefId);
        JsonData infoLib = FennoDexApplication.Instance.Config["string"] as JsonData;
        List<string> propertyNumList = new List<string>();
        string specialAwardDesc = string.Empty;
        // Any other name leaves the award empty, so no item is created, but int.Parse below still
        // needs a numeric name within the Time array.
        if (name == "0")
        {
            specialAwardDesc = dunSpec.SpecialAwardList1;
        }
        if (name == "1")
        {
            specialAwardDesc = dunSpec.SpecialAwardList2;
        }
        if (name == "2")
        {
            specialAwardDesc = dunSpec.SpecialAwardList3;
        }
        // Both the literal text null and an empty string mean the row has no special award.
        if ((specialAwardDesc != "null") && (specialAwardDesc != string.Empty))
        {
            propertyNumList.Add(specialAwardDesc);
        }
		
        // Name 1 shows Time[1] followed by the translated ui.common.time text.
        timeName.text = dunSpec.Time[int.Parse(name)].ToString()+JsonUtil.getString("ui.common.time");

		// The list holds at most one entry, so at most one award item is created, named 1.
		for (int i = 0; i < propertyNumList.Count; i++) 
		{
			if(propertyNumList[i] == null||propertyNumList[i] == "null")
				continue;
			GameObject tempObj = Instantiate(awardItem) as GameObject;
			LuaUtil.initGameObject(tempObj, gridTrans, (i + 1).ToString());
			UIItemController itemCtrl = tempObj.GetComponent<UIItemController>();
            Dictionary<string, object> tempDictionary = new Dictionary<string, object>();
            tempDictionary.Add("itemName", propertyNumList[i]);
            itemCtrl.InitItem(tempDictionary);
			// The quantity label is switched on under both equipAndHero and otherItem. This covers
			// whichever layout InitItem chose for the item.
			tempObj.transform.FindChild("equipAndHero").FindChild("heitiao").FindChild("shuliang").gameObject.SetActive(true);
			tempObj.transform.FindChild("otherItem").FindChild("heitiao").FindChild("shuliang").gameObject.SetActive(true);
		}
	}
}
