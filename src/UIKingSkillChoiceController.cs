/*
 * Lists the king's skills that are not yet in use so that one can be chosen. init adds one
 * UIKingSkillItemController for each skill in SkillAllList that SkillList lacks, links each item
 * back to this controller, and then lays out the grid again.
 */
using System;
using System.Collections.Generic;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIKingSkillChoiceController : UIController
{

    public UnityEngine.GameObject skillItem;
	public UnityEngine.Transform gridTrans;


    public UnityEngine.GameObject obj {get; set;}
    public UIKingSkillIconController iconCtrl {get; set;}


     void Start()
    {
        // Both casts read transData; a GameObject cannot also be an icon controller, so at most
        // one of obj and iconCtrl is non-null.
        obj = transData as UnityEngine.GameObject;
        iconCtrl = transData as UIKingSkillIconController;
        
    }


	public override void init(System.Object param) {
       
        DKingdom dKingdom =  FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
	     List<String> allSkillList=dKingdom.SkillAllList; 
        // With no skill list, no items are built and the grid is not repositioned.
        if( null != allSkillList ){
			for (int i= 0; i<dKingdom.SkillAllList.Count; i++) {
				if(!dKingdom.SkillList.Contains(dKingdom.SkillAllList[i])){
					UnityEngine.GameObject tmpObj;
					tmpObj = UnityEngine.GameObject.Instantiate(skillItem) as UnityEngine.GameObject;
					tmpObj.initGameObject(gridTrans, "skillItem");
					UIKingSkillItemController itemCtrl =tmpObj.GetComponent<UIKingSkillItemController>();
                    ISkill spec = FennoDexApplication.getSpecItem<ISkill>(dKingdom.SkillAllList[i]);
					itemCtrl.choiceCtrl=this;
					itemCtrl.setInfo(spec);
				}
			}
            UIGrid gridComponent = gridTrans.GetComponent<UIGrid>();
			gridComponent.Reposition();
        }
	}
}
