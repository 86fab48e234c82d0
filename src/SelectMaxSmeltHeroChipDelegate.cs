/*
 * Sets the smelting selection for one hero chip to the full number of chips owned, and shows that
 * number on the list item.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.thrift.game;

public class SelectMaxSmeltHeroChipDelegate : UIDelegate{
	
	public UIHeroChipListItemController rootCtrl = null;
	
	public void onClick(GameObject obj){
		
		Dictionary<string,int> selectTable = rootCtrl.uiRootCtrl.selectTable;
		DChip chipData = rootCtrl.heroChipData;
		// The current count is read from the item's label. If the label already shows ChipNum or
		// more, nothing changes. Otherwise, with ChipNum 5 and a label of "2",
		// selectTable["c-"+RefId] becomes 5 and the label becomes "5".
		int curNum = int.Parse(rootCtrl.seletChipNum.text);
		if(curNum >= chipData.ChipNum){
			return ;
		}
		
		if(selectTable.ContainsKey("c-"+chipData.RefId)){
			selectTable["c-"+chipData.RefId] = chipData.ChipNum;
		}else{
			selectTable.Add("c-"+chipData.RefId,chipData.ChipNum);
		}
		rootCtrl.seletChipNum.text = chipData.ChipNum.ToString();
	}
}
