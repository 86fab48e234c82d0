/*
 * Builds the chapter list. maxChapter is the highest Layer among the player's WorldLevelList
 * entries, and the total is the highest Layer across all level specs. It creates one item per
 * chapter from 1 to the total, locks those above maxChapter, and then repositions the grid.
 */
using UnityEngine;
using System.Collections;
using FennoDex.Application;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Event;
using LitJson;
using FennoDex.Util;
using com.model.bean.game.spec;

public class UIWorldChapterController : UIController {
	
	public GameObject worldChapterItem;
	public Transform gridTrans;
	
	public int maxChapter { get; set; }
	private int chapterTotal=0;
	
	public override void init (object param){
		IList list = FennoDexApplication.Instance.Variables["WorldLevelList"] as IList;
		foreach(DLevel d in list){
			ILevel iLevel=FennoDexApplication.getSpecItem<ILevel>(d.RefId);
			// maxChapter starts at 0, so reached layers 1, 2, 2 leave it at 2. With no reached
			// levels, every chapter is locked.
			if(iLevel.Layer>maxChapter){
				maxChapter = iLevel.Layer;
			}
		}
		var keys = FennoDexApplication.getSpecKeys<ILevel>();
		foreach (string key in keys) {
			ILevel iLevel2=FennoDexApplication.getSpecItem<ILevel>(key);
			if(iLevel2.Layer>chapterTotal){
				chapterTotal = iLevel2.Layer;
			}
		}
		for (int i = 1; i <= chapterTotal; ++i)
		{
			GameObject obj = Instantiate(worldChapterItem) as GameObject;
			LuaUtil.initGameObject(obj,gridTrans,i.ToString());
			UIWorldChapterItemController controller = obj.GetComponent<UIWorldChapterItemController>();
			// chapter and isLocked must be set before InitItem, because InitItem reads both.
			controller.chapter = i;
			if (i > maxChapter)
			{
				controller.isLocked = true;
			}
			controller.InitItem(i);
		}
		// The grid is laid out once, after all items have been added.
		gridTrans.GetComponent<UIGrid>().Reposition();
	}
}
